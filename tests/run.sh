#!/bin/bash
# Drives the pages as a browser does, on a copy of src/ and a port of their own; prints "N passed, N failed".
here=$(cd "$(dirname "$0")/.." && pwd)
tmp=$(mktemp -d)
base=http://127.0.0.1:18080
cp -r "$here/src" "$tmp/src"
rm -f "$tmp/src/App_Data/site.db"
"$here/start.sh" 18080 "$tmp/src" > "$tmp/site.log" 2>&1 &
site=$!
trap 'kill $site; wait $site; rm -rf "$tmp"' EXIT
for i in $(seq 120); do curl -sf -o /dev/null "$base/OrderSql.aspx" && break; sleep 1; done
db() { sqlite3 "$tmp/src/App_Data/site.db" "$1"; }
cookie='Login=UserName=alice&UserPwd=pw1'
get() { curl -s -b "$cookie" "$base/$1" > "$tmp/page"; }
# post PAGE CURL-ARGS...: posts the last page's view state back with the fields given
post()
{
    local page=$1
    shift
    curl -s -D "$tmp/head" -b "$cookie" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
        --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "$@" "$base/$page" > "$tmp/next"
    mv "$tmp/next" "$tmp/page"
}
field() { grep -o "<input[^>]*id=\"$1\"[^>]*>" "$tmp/page" | grep -o ' value="[^"]*"' | cut -d'"' -f2; }
has() { grep -q -- "$1" "$tmp/page"; }
ids() { grep -o "$1[0-9]*" "$tmp/page" | sed 's/.*=//' | tr '\n' ' '; }
pass=0
fail=0
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }

db "INSERT INTO Users (UserName, UserPwd) VALUES ('alice', 'pw1'), ('bob', 'pw2');
INSERT INTO OrderSql (UserName, AddTime, PuserID, PuserName, money, Sqlstr, Status, PayState, OrderType, RunState) VALUES
(1, '2026-01-01 10:00:00', 2, 'bob', 1, 'select 1;', 0, 0, 1, 0), (1, '2026-03-01 10:00:00', 2, 'bob', 3, 'select 3;', 1, 1, 2, 1),
(1, '2026-02-01 10:00:00', 2, 'bob', 2, 'select 2;', 0, 0, 1, 0), (2, '2026-04-01 10:00:00', 1, 'alice', 4, 'select 4;', 0, 0, 1, 0);"

get OrderSql.aspx
check "SQL orders: the member's, newest first" '[ "$(ids AddOrderSql.aspx?ID=)" = "2 3 1 " ]'
get "OrderSql.aspx?Type=2"
check "SQL orders: ?Type= picks one type" '[ "$(ids AddOrderSql.aspx?ID=)" = "2 " ] && has 消费上报 && has 已审核 && has 已执行 && has 已付款'
post "OrderSql.aspx?Type=2" --data-urlencode '__EVENTTARGET=Repeater1$ctl00$save'
check "SQL orders: download" 'grep -q "filename=20260301100000.sql" "$tmp/head" && [ "$(cat "$tmp/page")" = "select 3;" ]'

get AddOrderSql.aspx
post AddOrderSql.aspx -d __EVENTTARGET=PuserID -d PuserID=2 -d OrderType=1
check "add: PuserID names a member" '[ "$(field PuserName)" = bob ] && ! has 没有此会员'
post AddOrderSql.aspx -d __EVENTTARGET=PuserID -d PuserID=99 -d OrderType=1
check "add: PuserID names no member" '[ -z "$(field PuserName)" ] && has 没有此会员'
get AddOrderSql.aspx
post AddOrderSql.aspx -d PuserID=2 -d PuserName=bob -d money=12.5 -d OrderType=2 -d Sqlstr=select+5 -d remark=hi --data-urlencode Button1=提交
check "add: the row written" 'has 添加成功 && [ "$(db "SELECT UserName, PuserID, PuserName, money, Sqlstr, Remark, OrderType, Status, RunState FROM OrderSql WHERE ID=5")" = "1|2|bob|12.5|select 5|hi|2|0|0" ]'
get AddOrderSql.aspx
post AddOrderSql.aspx -d PuserID=2 -d PuserName=bob -d money= -d OrderType=1 --data-urlencode Button1=提交
check "add: empty money" 'has 不能为空 && [ "$(db "SELECT COUNT(*) FROM OrderSql")" = 5 ]'
get "AddOrderSql.aspx?ID=2"
check "add: view by ?ID=" '[ "$(field money)" = 3.00 ] && [ "$(field PuserName)" = bob ] && has "select 3;" && ! has Button1'
get "AddOrderSql.aspx?ID=4"
check "add: another member's order is not shown" '! has "select 4;"'

db "INSERT INTO Product (Thumbnails, ProUnit, ShiPrice, LinPrice) VALUES ('UploadFiles/P1.JPG', '件', 10, 8.5), (NULL, '箱', 0, 0);
INSERT INTO UserOrderList (UserName, OrderType, ProID, Price, Settle) VALUES ('alice', 7, 1, 9.5, 0), ('alice', 7, 2, 20, 1);
WITH RECURSIVE n(i) AS (SELECT 3 UNION ALL SELECT i + 1 FROM n WHERE i < 13) INSERT INTO UserOrderList SELECT i, 'alice', 7, 2, 1, 1 FROM n;
INSERT INTO UserOrderList (UserName, OrderType, ProID, Price, Settle) VALUES ('bob', 7, 1, 1, 0), ('alice', 1, 1, 1, 0);"

get "ContestList.aspx?menu=contest"
check "group buys: the first page" '[ "$(ids "&cid=")" = "1 2 3 4 5 6 7 8 9 10 11 12 " ] && has "<img src=uploadfiles/p1.jpg" && has "<td>10.00</td>" \
    && has "<td>8.5</td>" && has "<td>9.5</td>" && has 进行中 && has "<img src=../../UploadFiles/nopic.gif" && curl -sf -o /dev/null "$base/UploadFiles/nopic.gif"'
next=$(grep -o 'id="Downpage"[^>]*><a href=[^>]*' "$tmp/page" | sed "s/.*href=//")
post "ContestList.aspx?menu=contest" -d __EVENTTARGET=DropDownList1 -d DropDownList1=2
check "group buys: page 2 chosen, its number once" '[ "$(ids "&cid=")" = "13 " ] && [ "$(grep -c "<option" "$tmp/page")" = 2 ]'
get "ContestList.aspx$next"
check "group buys: the next page link" '[ "$(ids "&cid=")" = "13 " ]'
get "ContestList.aspx?menu=del&cid=1"
check "group buys: quit an unsettled one" '[ "$(db "SELECT COUNT(*) FROM UserOrderList WHERE ID=1")" = 0 ] && [ "$(ids "&cid=")" = "2 3 4 5 6 7 8 9 10 11 12 13 " ]'
get "ContestList.aspx?menu=del&cid=2"
check "group buys: a settled one stays" 'has 无法退出团购 && [ "$(db "SELECT COUNT(*) FROM UserOrderList WHERE ID=2")" = 1 ]'
get "ContestList.aspx?menu=del&cid=14"
check "group buys: another member's stays" '[ "$(db "SELECT COUNT(*) FROM UserOrderList WHERE ID=14")" = 1 ]'
get "ContestList.aspx?menu=del&cid=abc"
check "group buys: cid=abc" 'has "alert(" && [ "$(db "SELECT COUNT(*) FROM UserOrderList")" = 14 ]'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
