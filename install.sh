#!/usr/bin/env bash
# Installs what the site needs to run (Debian): Mono with its FastCGI server, nginx, MariaDB, libgdiplus.
set -euo pipefail
SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
$SUDO apt-get update -q
DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q --no-install-recommends \
    mono-complete mono-fastcgi-server4 nginx-light mariadb-server mariadb-client libgdiplus curl
