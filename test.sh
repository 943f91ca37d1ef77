#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono and Xvfb.
set -e
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/tests/CancerCDAValidationTool.Tests" -nologo -v q -clp:ErrorsOnly
cd "$here/tests/CancerCDAValidationTool.Tests/bin/Debug/net48"
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono \
    "$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net452/xunit.console.exe" \
    CancerCDAValidationTool.Tests.dll -noshadow
