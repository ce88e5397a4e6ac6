#!/usr/bin/env bash
# Stand-in for the update server (http://update.example, a host): serves a folder of files over HTTP on
# 127.0.0.1 with python3's http.server; a file <folder>/Xue321Client/AutoUpdate/x is served as
# http://127.0.0.1:<port>/Xue321Client/AutoUpdate/x. Usage: serve.sh [folder] [port]  (default: sample/ beside this, 8321)
exec python3 -m http.server "${2:-8321}" --bind 127.0.0.1 --directory "${1:-$(dirname "$0")/sample}"
