#!/usr/bin/env bash
# Builds the mCardKey_DLL.dll stand-in as libmCardKey.so (mapped by Parts.dll.config).
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -o libmCardKey.so mCardKey.c
