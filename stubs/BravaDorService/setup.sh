#!/usr/bin/env bash
# Stand-in setup (safe to run twice): points sr.app-service.example, the host of the code's
# endpoints, at this machine and makes the system trust a self-signed certificate for it, which
# the BravaDor service stand-in serves.
set -e
nom=sr.app-service.example
dossier=/etc/ssl/bravador
command -v openssl >/dev/null && command -v update-ca-certificates >/dev/null \
    || { apt-get update -qq && apt-get install -y -qq openssl ca-certificates >/dev/null; }
grep -q "[[:space:]]$nom\$" /etc/hosts || echo "127.0.0.1 $nom" >> /etc/hosts
if [ ! -f "$dossier/$nom.crt" ]; then
    mkdir -p "$dossier"
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=$nom" \
        -addext "subjectAltName=DNS:$nom" -keyout "$dossier/$nom.key" -out "$dossier/$nom.crt" 2>/dev/null
fi
cp "$dossier/$nom.crt" "/usr/local/share/ca-certificates/$nom.crt"
update-ca-certificates >/dev/null 2>&1
