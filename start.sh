#!/bin/sh
# Startet die CHIP-BAR wie ein Benutzer: baut bei Bedarf, startet den Stand-in der
# Nachrichtenseiten (stubs/NewsSeiten) und die Bar in ihrem Ausgabeordner, mit http_proxy auf den
# Stand-in, MONO_IOMAP=all und stubs/ (Browser-Stand-in IExplore.exe) vorn im PATH.
# Beim Schließen der Bar wird der Stand-in beendet.
cd "$(dirname "$0")" || exit 1
dotnet build src/ChipBar.csproj -nologo -v q && dotnet build stubs/NewsSeiten.csproj -nologo -v q || exit 1
PORT=${NEWS_PORT:-8087}
mono stubs/bin/Debug/net48/NewsSeiten.exe "$PORT" "$PWD/stubs" &
STANDIN=$!
sleep 1
cd src/bin/Debug/net48 || exit 1
http_proxy=http://127.0.0.1:$PORT MONO_IOMAP=all PATH="$OLDPWD/stubs:$PATH" mono ChipBar.exe
kill $STANDIN
