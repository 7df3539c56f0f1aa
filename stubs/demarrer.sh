#!/usr/bin/env bash
# Starts BravaDor as on a device: the BravaDor service stand-in serving a small catalogue (the
# customers DEMO-451315 on port 400 and NAUL-1412112 on 41000), then the launcher on a device
# folder (default ./appareil; a fresh folder is a fresh device). APPAREIL_API picks the API level.
#   bash stubs/demarrer.sh [device folder]
set -e
racine=$(cd "$(dirname "$0")/.." && pwd)
appareil=$(realpath -m "${1:-appareil}")
catalogue=$(mktemp -d)
bash "$racine/stubs/BravaDorService/setup.sh"
dotnet build "$racine/BravaDor.slnx" -nologo -v q >/dev/null
# An APK here is a zip holding a plain-text AndroidManifest.xml.
for app in "Inventaire 2.1 com.exemple.inventaire" "Livraison 1.3 com.exemple.livraison" "BravaDor 1.0 com.bravador.droid"; do
    set -- $app
    python3 -c "import sys, zipfile; zipfile.ZipFile(sys.argv[1], 'w').writestr('AndroidManifest.xml',
        '<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"%s\" android:versionName=\"%s\" />' % (sys.argv[3], sys.argv[2]))" \
        "$catalogue/$1_$2.apk" "$2" "$3"
done
dotnet "$racine/stubs/BravaDorService/bin/Debug/net10.0/BravaDorService.dll" --dossier "$catalogue" \
    --urls "https://127.0.0.1:400;https://127.0.0.1:41000" &
service=$!
trap 'kill $service; rm -rf "$catalogue"' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/400) 2>/dev/null; do sleep 0.2; done
mkdir -p "$appareil"
HOME="$appareil" dotnet "$racine/stubs/Lanceur/bin/Debug/net10.0/Lanceur.dll"
