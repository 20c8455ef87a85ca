#!/bin/bash
# Builds, then runs FontInstaller in a scratch %windir% and registry.
cd "$(dirname "$0")/.." && dotnet build -v q -nologo || exit 1
exe=$PWD/bin/Debug/net48/FontInstaller.exe t=$(mktemp -d) passed=0 failed=0
trap 'rm -rf "$t"' EXIT
check() {
  if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; cat "$t/out"; fi
}
run() { # in folder $1, with the registry at $2
  (cd "$t/$1" && windir=$t/win MONO_IOMAP=all MONO_REGISTRY_PATH=$2 mono "$exe") > "$t/out" 2>&1
}
fonts=$t/job/Fonts
mkdir -p "$t/empty" "$fonts" "$t/win/Fonts"
run empty "$t/reg"
check "no Fonts folder installs nothing" '[ ! -s "$t/out" ] && [ -z "$(ls "$t/win/Fonts")" ] && [ ! -e "$t/reg" ]'

echo one > "$fonts/a.ttf"; echo two > "$fonts/b.otf"
run job "$t/reg"
check "installs each font" 'cmp "$fonts/a.ttf" "$t/win/Fonts/a.ttf" && cmp "$fonts/b.otf" "$t/win/Fonts/b.otf" &&
  grep -rq "name=\"a.ttf\"" "$t/reg" && grep -rq "name=\"b.otf\"" "$t/reg" &&
  [ $(grep -c "^AddFontResource(\"$t/win.Fonts." "$t/out") = 2 ] && [ $(grep -c "^SendMessage(0xffff, 0x1d," "$t/out") = 2 ]'

echo changed > "$fonts/a.ttf"
run job "$t/reg"
check "a rerun replaces a changed font" 'cmp "$fonts/a.ttf" "$t/win/Fonts/a.ttf"'

touch "$t/plain"
run job "$t/plain"; status=$?
check "a registry that can't be written loads no font" '[ $status = 1 ] && ! grep -q AddFontResource "$t/out"'
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
