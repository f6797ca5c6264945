#!/usr/bin/env bash
# Builds every native stand-in (stubs/*/build.sh, each making stubs/<name>/lib<name>.so with gcc).
# Parts.csproj runs it before each build and copies the libraries and Parts.dll.config, their
# Mono dllmaps, next to Parts.dll. A new library: its folder with build.sh, a <dllmap> line in
# Parts.dll.config and a <None> line in Parts.csproj.
set -e
cd "$(dirname "$0")"
for b in */build.sh; do bash "$b"; done
