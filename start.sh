#!/usr/bin/env bash
# Starts the program under Mono. With no arguments it opens the window; with
#   command=validate import=/abs/doc.xml|/abs/folder reports=/abs/reports
# it validates on the command line. It builds the program when it is not built yet, and lays the
# install layout (C:\RegPlus\CDAValidationPlus\IMPORTS\Samples with the shipped samples) in its
# own working folder, run/, which the program's C:\... paths name there.
set -e
here=$(cd "$(dirname "$0")" && pwd)
exe="$here/src/bin/Debug/net48/CancerCDAValidationTool.exe"
[ -f "$exe" ] || dotnet build "$here/src" -v q -nologo
root="$here/run/C:/RegPlus/CDAValidationPlus"
mkdir -p "$root/IMPORTS/Samples"
cp "$here"/IMPORTS/Samples/*.xml "$root/IMPORTS/Samples/"
# Mono maps backslashes when it opens a file (MONO_IOMAP) but not when it lists or makes a folder:
# each folder is also reachable under its literal Windows name.
for folder in IMPORTS/Samples Reports/Errors Reports/Success Reports/Warning_Info_Only Reports/Unprocessed_Files; do
    mkdir -p "$root/$folder"
    ln -sfn "$root/$folder" "$here/run/C:\\RegPlus\\CDAValidationPlus\\${folder//\//\\}"
done
cd "$here/run"
export MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    exec mono "$exe" "$@"
else
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"
fi
