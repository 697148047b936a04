#!/usr/bin/env bash
# Starts the site, tests its jobs and stops what it started.
cd "$(dirname "$0")/.."
H=http://localhost:8080
U=$H/EndUser/frmSettingSecretAnswer.aspx
iPass=0 iFail=0
setsid ./run.sh >"$(mktemp)" 2>&1 </dev/null &
trap "kill -- -$!" EXIT
for i in $(seq 900); do curl -sf -o /dev/null $U && break; sleep 1; done

ok() {
    if [ $? -eq 0 ]; then iPass=$((iPass + 1)); else iFail=$((iFail + 1)); echo "FAIL: $1"; fi
}
row() {
    mysql -N WEBADMIN -e "SELECT nSecretQuestCode, sSecretAnswer FROM tblUsers WHERE sUserID = 'TRADER7'"
}
post() {
    local strUrl=$1 strPage=$(curl -s "$1") arrArgs=() strField
    shift
    for strField in __VIEWSTATE __EVENTVALIDATION; do
        arrArgs+=(--data-urlencode "$strField=$(grep -o "id=\"$strField\" value=\"[^\"]*" <<<"$strPage" | cut -d'"' -f4)")
    done
    for strField; do arrArgs+=(--data-urlencode "ctl00\$cphMain\$$strField"); done
    curl -s -i "$strUrl" "${arrArgs[@]}"
}

strPage=$(curl -s $U)
[[ $strPage == *'User header'*Logout*Menu*Navigator*'"0">-Select-<'*'"1">Your mother'*'"3">Your city'* ]]
ok "page opens"

strPage=$(curl -s "$U?ProductType=NNL")
[[ ! $strPage =~ User\ header|Logout|Menu|Navigator && $strPage == *btnSubmit* ]]
ok "streaming mode"

post "$U?ProductType=NNL" btnClear=Clear | grep -qE '^Location: \S+aspx\?ProductType=NNL\s*$' \
    && post $U btnClear=Clear | grep -qE '^Location: \S+aspx\s*$'
ok "clear"

[[ $strPage == *'onkeypress="javascript:ToUpper(event); return Text_NumAlphaKeyPress(event);"'* ]] && node -e "$(curl -s $H/Scripts/Common.js)
    const t = { value: '', selectionStart: 0, selectionEnd: 0 };
    for (const c of 'ab#1') {
        let bKeep = true, e = { which: c.charCodeAt(0), target: t, preventDefault: () => bKeep = false };
        ToUpper(e);
        if (Text_NumAlphaKeyPress(e) && bKeep) t.selectionStart = t.selectionEnd = (t.value += c).length;
    }
    process.exit(t.value == 'AB1' ? 0 : 1)"
ok "typing ab#1 into User ID"

mysql WEBADMIN -e "REPLACE INTO tblUsers (sUserID, sEmailID) VALUES ('TRADER7', 't7@example.com')"
strPage=$(post $U txtUserID=trader7 txtEmailID=t7@example.com ddlSecretQuest=2 txtSecretAns=Rex btnSubmit=Submit)
strRow=$(row)
[[ $strPage == *"'green'>Password settings updated successfully"* && $strPage != *trader7* && $strRow == 2$'\t'?* && $strRow != *Rex* ]]
ok "submit"

strPage=$(post $U txtUserID=TRADER7 txtEmailID=t8@example.com ddlSecretQuest=3 txtSecretAns=Max btnSubmit=Submit)
[[ $strPage == *"'red'>Information provided is incorrect"* && $(row) == "$strRow" ]]
ok "submit with a wrong email ID"

strLog=src/App_Data/Error.log
iLines=$(cat $strLog 2>/dev/null | wc -l)
mysql WEBADMIN -e "DROP PROCEDURE stp_GetSecretQuestions; DROP PROCEDURE stp_UpdatePasswordSettingsForNetNetLite"
strPage=$(post $U txtUserID=TRADER7 ddlSecretQuest=0 btnSubmit=Submit)
[[ $strPage == *"'red'>Error occurred, while updating Password settings"* && $(grep -c '<option' <<<"$strPage") == 1 \
    && $(tail -n +$((iLines + 1)) $strLog) == *Page_Load*btnSubmit_Click* && $(curl -s -w %{http_code} $H/App_Data/Error.log) == *404 ]]
ok "database failure is shown and logged out of the site's reach"
mysql <db/schema.sql

echo "$iPass passed, $iFail failed"
[ $iFail = 0 ]
