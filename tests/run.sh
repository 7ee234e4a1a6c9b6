#!/usr/bin/env bash
# Installs what is missing, builds the program, its stand-ins and the tests, and runs all tests.
set -e
cd "$(dirname "$0")/.."
need=""
for p in mono-complete xvfb xauth openssl; do dpkg -s $p >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  SUDO=$([ "$(id -u)" = 0 ] || echo sudo)
  $SUDO apt-get update -qq && DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq $need
fi
dotnet build stubs/Gateway -c Release -v q
dotnet build tests/ObdeVik.Tests -c Release -v q
export XDG_CONFIG_HOME=$(mktemp -d)
out=tests/ObdeVik.Tests/bin/Release/net48
timeout 1500 xvfb-run -a mono $out/xunit.console.exe $out/ObdeVik.Tests.dll -noshadow -parallel none
