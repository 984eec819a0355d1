#!/usr/bin/env bash
# Installs what runs the program and its tests (Mono, Xvfb) when it is missing; safe to run twice.
set -euo pipefail
SUDO=""; [ "$(id -u)" -eq 0 ] || SUDO="sudo"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v httpcfg >/dev/null; then
  $SUDO apt-get update
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete xvfb
fi

# Certificate for the MultiTrans server stand-in (stubs/Server), which serves WCF on
# https://localhost (port 443): a self-signed localhost certificate, bound to port 443 for Mono's
# HttpListener and added to the user's Mono trust store so the client accepts it. Made once.
if [ ! -f "${XDG_CONFIG_HOME:-$HOME/.config}/.mono/httplistener/443.cer" ]; then
  if ! command -v openssl >/dev/null; then
    $SUDO apt-get update
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y openssl
  fi
  CERT_TMP="$(mktemp -d)"
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext "subjectAltName=DNS:localhost" -keyout "$CERT_TMP/k.pem" -out "$CERT_TMP/c.pem"
  openssl x509 -in "$CERT_TMP/c.pem" -outform DER -out "$CERT_TMP/c.cer"
  openssl rsa -in "$CERT_TMP/k.pem" -outform PVK -pvk-none -out "$CERT_TMP/k.pvk"
  httpcfg -add -port 443 -cert "$CERT_TMP/c.cer" -pvk "$CERT_TMP/k.pvk"
  cert-sync --user "$CERT_TMP/c.pem"
  rm -rf "$CERT_TMP"
fi
