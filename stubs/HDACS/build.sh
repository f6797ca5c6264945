#!/usr/bin/env bash
# Builds the HDACS.dll stand-in as libHDACS.so (mapped by stubs/Parts.dll.config).
set -e
cd "$(dirname "$0")"
[ libHDACS.so -nt HDACS.c ] || gcc -shared -fPIC -O2 -Wall -o libHDACS.so HDACS.c
