#!/usr/bin/env bash
# Builds the program, then runs it under Mono against a throwaway registry folder.
dotnet build -v q -nologo || exit 1
pass=0; fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; diff <(echo "$3") <(echo "$2"); fi; }
run() { MONO_REGISTRY_PATH=$1 mono bin/Debug/net48/ClickOnceDownloadEnabler.exe; }
reg=$(mktemp -d); key=$reg/LocalMachine/software/microsoft/.netframework/security/trustmanager/promptinglevel
mkdir -p "$key"
echo '<values><value name="Internet" type="string">Disabled</value><value name="UntrustedSites" type="string">Enabled</value></values>' > "$key/values.xml"
zones() { printf '%s\n' 'Updating Clickonce PromptingLevel value' "MyComputer : Enabled -> Enabled" "LocalIntranet : Enabled -> Enabled" \
  "Internet : $1 -> AuthenticodeRequired" "TrustedSites : Enabled -> Enabled" "UntrustedSites : $2 -> Disabled"; }
check "job: old values printed, new values set" "$(run "$reg")" "$(zones Disabled Enabled)"
check "job: second run reads the new values" "$(run "$reg")" "$(zones AuthenticodeRequired Disabled)"
out=$(run /dev/null/registry 2>"$reg/err")
check "error path: message on stderr, no zone line" "$([ -s "$reg/err" ] && [ -z "$out" ] && echo ok)" ok
rm -rf "$reg"
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
