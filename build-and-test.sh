#!/usr/bin/env bash
# Builds the solution and runs every test project under Mono (README: "Build and test").
set -euo pipefail
cd "$(dirname "$0")"
dotnet build MIVITIX.slnx -c Release -nologo -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/*/bin/Release/net48/*.Tests.dll -parallel none -noshadow
