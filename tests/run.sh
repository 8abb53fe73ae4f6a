#!/usr/bin/env bash
# Runs SoundMgr.exe as the README's start command does, once per case, with its own HOME
# so that the user's registry stays untouched, and compares the programs it launches.
cd "$(dirname "$0")/.."
bin=src/bin/Debug/net48
cp stubs/* "$bin/"
export HOME=$(mktemp -d)
key="$HOME/.mono/registry/CurrentUser/controlpanel/sounds/ringtone0"
passed=0 failed=0

# argument | ring tone ("" for no key) | programs launched, in order
while IFS='|' read -r arg tone expected; do
  rm -rf "$key"
  if [ -n "$tone" ]; then
    mkdir -p "$key"
    echo "<values><value name=\"Sound\" type=\"string\">$tone</value></values>" > "$key/values.xml"
  fi
  got=$(MONO_IOMAP=all xvfb-run -a mono "$bin/SoundMgr.exe" $arg 2>&1 | paste -sd' ' -)
  if [ "$got" = "$expected" ]; then
    passed=$((passed + 1))
  else
    failed=$((failed + 1))
    echo "FAIL: $arg with '$tone': expected '$expected', got '$got'"
  fi
done <<'CASES'
-m=0|*vibrate*|muteonoff.exe
-m=0|\Windows\Ring.wma|
-m=1|*none*|muteonoff.exe Mute.exe
-m=1|\Windows\Ring.wma|Mute.exe
-m=1|*vibrate*|
-m=2|*vibrate*|muteonoff.exe muteonoff.exe
-m=2|\Windows\Ring.wma|muteonoff.exe
-m=2|*none*|
||
-m=1||Mute.exe
CASES

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
