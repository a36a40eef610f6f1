#!/bin/bash
cd "$(dirname "$0")/.."
D=src/App_Data/wa.db
rm -f $D; cat src/App_Data/schema.sql tests/data.sql | sqlite3 $D
setsid ./run.sh > /tmp/wa.log 2>&1 & trap "kill -- -$!" EXIT
U=127.0.0.1:8080; P=/project/Updates.aspx?ProjectID=1; R='updateList$repeaterUpdateList$ctl00$'
for i in $(seq 90); do curl -sf $U$P > /dev/null && break; sleep 2; done
get() { curl -s -b /tmp/c "$@" $U$P | tr -d '\r\n' > /tmp/q; mv /tmp/q /tmp/p; }
as() { rm -f /tmp/c; [ $1 ] && curl -s -c /tmp/c "$U/stubs/SignIn.aspx?UserID=$1&Name=N$1&ReturnUrl=$P" > /dev/null; get; }
v() { echo --data-urlencode $1=$(grep -o "id=\"$1\" value=\"[^\"]*" /tmp/p | cut -d'"' -f4); }
post() { get $(v __VIEWSTATE) $(v __EVENTVALIDATION) -d "$1"; }
comment() { as $1; $3; post "${R}txtComment=$2&${R}ctl02=x"; sqlite3 $D "SELECT IsProjectOwner FROM UpdateComments WHERE CommentContent='$2'"; }
has() { grep -q "$1" /tmp/p; }
t() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
p=0; f=0
as; t list 'has "<span[^>]*>Hix\{198\}\.\.\.</span>.*New.*Old.*仅对"'
sees() { as $1; has Secret; }
t backer '! sees && ! sees 4 && sees 2 && sees 3 && sees 9'
box() { as $1; has textarea; }
t box '! box && ! box 5 && box 4'
t comment '[ "$(comment 2 Hello)" = 0 ] && has "Hello.*New.*_0\"></textarea>" && [ "$(comment 9 Boss)" = 1 ] && has "N9(发起人): Boss" && comment 2 Lost "rm /tmp/c" && has "Lost</textarea"'
as; post "__EVENTTARGET=${R}ctl00"
t detail 'has "<b>Hi</b>x\{210\}<" && ! has 仅对'
echo "$p passed, $f failed"; [ $f = 0 ]
