#!/bin/sh
# Stand-in for the outside lesson/grades/update service: builds its site into the folder given.
# Start it with: mono <folder>/bin/LessonServiceHost.exe [port]   (the port defaults to 18089)
# The data it keeps (App_Data/) is left as it is when the folder already holds one.
set -e
here=$(cd "$(dirname "$0")" && pwd)
site=${1:?usage: build.sh SITE_FOLDER}
mkdir -p "$site/bin" "$site/App_Data"
mcs -nologo -target:library -out:"$site/bin/LessonService.dll" -r:System.Web.dll -r:System.Web.Services.dll -r:System.Data.dll \
	-r:System.Xml.dll -r:System.Xml.Linq.dll "$here/LessonService.cs" "$here/LessonPlan.cs"
mcs -nologo -out:"$site/bin/LessonServiceHost.exe" -r:System.Web.dll "$here/LessonServiceHost.cs" "$here/ListenerWorkerRequest.cs"
cp "$here/LessonService.asmx" "$here/web.config" "$site/"
for f in "$here"/App_Data/*; do [ -e "$site/App_Data/${f##*/}" ] || cp "$f" "$site/App_Data/"; done
