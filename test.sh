#!/usr/bin/env bash
# Builds, runs the program twice with no input, checks what it printed and stored.
set -e
dotnet build src
for run in 1 2; do
    out=$(dotnet run --project src --no-build < /dev/null)
    diff <(printf '1\n10000\nid\ttitle\tauthor\n4\ttitle3\tauthor3\n9904\ttitle3\tauthor9903\n10101\n100\nttttt|bbbbb\n') - <<EOT
$(sed -n '1p;10000,10002p;10101p' <<< "$out")
$(wc -l <<< "$out")
$(grep -c $'\ttitle3\t' <<< "$out")
$(sqlite3 test.db "select title, author from book where id = 10001")
EOT
done
echo PASS
