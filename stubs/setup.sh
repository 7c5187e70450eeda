#!/bin/sh
# Stand-in for the installer that HPInstaller starts: it prints the arguments it received on
# standard error and exits with the code in SETUP_EXIT (0 when unset).
echo "$@" >&2
exit "${SETUP_EXIT:-0}"
