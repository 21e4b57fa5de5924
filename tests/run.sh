#!/usr/bin/env bash
# Tests through the running site (make test starts it on $PORT with a fresh database): bash, curl, sqlite3.
S=http://127.0.0.1:${PORT:-8080}; U=$S/User/PrintServer; DB=src/App_Data/ZoomLa.db
pass=0; fail=0
t() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }
has() { grep -qF -- "$1" <<< "$html"; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<< "$html"; }
# get PAGE USER; post PAGE USER FIELD=VALUE...: as the page's own form posts, with the state of the last page got
get() { html=$(curl -s -b "UserID=$2" "$U/$1"); }
post() {
    local a=(-s -b "UserID=$2" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)") p=$1
    shift 2; for f; do a+=(--data-urlencode "$f"); done
    html=$(curl "${a[@]}" "$U/$p")
}
img() { grep -o '/UploadFiles/FlashImgUpload/type/[0-9a-f]*\.jpg' <<< "$html" | head -1; }
# width x height of the JPEG at a site path, from its SOF0 header
size() { local h; h=$(curl -s "$S$1" | od -An -v -tx1 | tr -d '\n'); set -- ${h#* ff c0 }; echo $((16#$6$7))x$((16#$4$5)); }
for i in $(seq 180); do curl -sf -o /dev/null "$U/PrintServer.aspx" && break; sleep 1; done

P=/UploadFiles/Print
get 'PrintServer.aspx?PID=1&Item=1'
t "designer shows both sides, both masks, the fonts, the front side and its size" 'has "SetBG('"'$P/front.png','$P/frontmask.png','obverse'"')" && has "SetBG('"'$P/back.png','$P/backmask.png','reverse'"')" &&
    has "SetMask('"'$P/frontmask.png'"')" && has "SetMask('"'$P/backmask.png'"')" && has "<option value=\"DejaVu Sans\">" &&
    has "id=\"hfImg\" name=\"hfImg\" value=\"0,1,0,0,$P/front.png,0,0|\"" && has "value=\"0,2,0,0,$P/frontmask.png,0,0|\"" && has "width=\"300\" height=\"200\""'
get PrintServer.aspx
t "designer without PID shows no side" '! has "onclick=\"SetBG"'

ITEMS="0,1,0,0,$P/back.png,0,0|0,2,0,0,$P/backmask.png,0,0|"
get 'ShowPrint.aspx?PID=1&Item=5' 0; post 'ShowPrint.aspx?PID=1&Item=5' 0 "hfImg=$ITEMS"; plain=$(img)
t "compose writes a JPEG of the mask's size" '[ "$(size "$plain")" = 300x200 ]'
t "signed out, the preview asks to sign in and offers no save" 'has 请先 && ! has Button1'
post 'ShowPrint.aspx?PID=1&Item=5' 0 "hfImg=0,1,0,0,$P/back.png,0,0|2,3,10,10,你好,DejaVu Sans,20|0,2,0,0,$P/backmask.png,0,0|"
t "a text item changes the picture" '! cmp -s <(curl -s "$S$plain") <(curl -s "$S$(img)")'
get 'ShowPrint.aspx?PID=1&Item=5' 9; post 'ShowPrint.aspx?PID=1&Item=5' 9 "hfImg=${ITEMS}2,3,10,10,It's,DejaVu Sans,20|" Button1=保存
t "save adds the print for the user and calls shoImg with its items" 'has "shoImg({" && ! has "It'"'"'s" && [ "$(sqlite3 $DB "SELECT P_UserID, P_Type_ID, P_PID, P_PrintUrl FROM ZL_Print")" = "9|1|5|$(img)" ] && [ "$(size "$(img)")" = 300x200 ]'

sqlite3 $DB "DELETE FROM ZL_Print; INSERT INTO ZL_Print(P_ID, P_AddTime, P_UserID, P_PrintUrl) VALUES
    (1, '2026-01-01 10:00:00', 5, '/a.jpg'), (2, '2026-01-03 10:00:00', 5, '/b.jpg'), (3, '2026-01-02 10:00:00', 5, '/c.jpg'), (4, '2026-01-04 10:00:00', 6, '/d.jpg')"
t "signed out, my prints go to the sign-in page" 'curl -sI "$U/ImageList.aspx" | grep -q "^Location: .*/User/Login.aspx"'
get ImageList.aspx 5
t "my prints, newest first, only mine" '[ "$(grep -o "ShowImage.aspx?PID=[0-9]*" <<< "$html" | tr -d "\n")" = ShowImage.aspx?PID=2ShowImage.aspx?PID=3ShowImage.aspx?PID=1 ]'
post ImageList.aspx 5 "__EVENTTARGET=$(grep 'PID=3"' <<< "$html" | grep -o 'EGV$ctl[0-9]*$ctl00')" __EVENTARGUMENT=
t "del2 removes that print" '[ "$(sqlite3 $DB "SELECT P_ID FROM ZL_Print WHERE P_UserID = 5 ORDER BY P_ID" | tr -d "\n")" = 12 ] && ! has PID=3\"'
sqlite3 $DB "INSERT INTO ZL_Print(P_ID, P_AddTime, P_UserID, P_PrintUrl) VALUES (3, '2026-01-02 10:00:00', 5, '/c.jpg')"
get 'ShowImage.aspx?PID=3' 5
t "a middle print links to the newer and the older one" 'has "<img src=\"/c.jpg\"" && has "?PID=2'"'"'>上一张" && has "?PID=1'"'"'>下一张"'
get 'ShowImage.aspx?PID=2' 5
t "the newest print has no previous" '! has 上一张 && has "?PID=3'"'"'>下一张"'
get 'ShowImage.aspx?PID=4' 5
t "another user's print is not shown" '! has /d.jpg'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
