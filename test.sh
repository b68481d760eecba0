#!/usr/bin/env bash
# Builds everything, gives the tests an empty database, and runs them under Mono.
# The database setting comes from SAMANAGER_CONNECTION (an empty database); without it, the local
# test database below is made anew.
set -e
cd "$(dirname "$0")"
dotnet build SAManager.slnx -c Release
if [ -z "$SAMANAGER_CONNECTION" ]; then
	export SAMANAGER_CONNECTION="Host=127.0.0.1;Username=samanager;Password=samanager;Database=samanager_test"
	su postgres -c "psql -q -c 'DROP DATABASE IF EXISTS samanager_test' -c 'CREATE DATABASE samanager_test OWNER samanager'"
fi
set +e
# Mono's Windows Forms needs an X display for the grid control's test
display=""
[ -z "$DISPLAY" ] && command -v xvfb-run >/dev/null && display="xvfb-run -a"
$display mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
	tests/bin/Release/net48/SAManager.Domain.Tests.dll -noshadow "$@" | tee /tmp/samanager-tests.log
rc=${PIPESTATUS[0]}
# the plain closing line: N passed, N failed
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/samanager-tests.log |
	awk '{ print $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
exit $rc
