# Starts and stops the site's parts on 127.0.0.1: a private MariaDB, fastcgi-mono-server4 with the
# site and nginx in front. Sourced by start.sh and test.sh; everything lives in $RUN.
TOP=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
RUN=${RUN:-$TOP/run}
HTTP_PORT=8080 FCGI_PORT=9000 DB_PORT=3307   # DB_PORT is also in Web/Web.config
SOCK=$RUN/mysql.sock
PIDS=()
ROOT_USER=(); [ "$(id -u)" = 0 ] && ROOT_USER=(--user=root)

sql() { mariadb --no-defaults -S "$SOCK" -u root "$@"; }

start_db() {   # $1 = fresh: start from an empty database
    [ "${1:-}" = fresh ] && rm -rf "$RUN/db"
    mkdir -p "$RUN"
    local new=
    if [ ! -d "$RUN/db/mysql" ]; then
        new=1
        mariadb-install-db --no-defaults "${ROOT_USER[@]}" --datadir="$RUN/db" \
            --auth-root-authentication-method=normal --skip-test-db > "$RUN/mariadb-install.log" 2>&1
    fi
    mariadbd --no-defaults "${ROOT_USER[@]}" --datadir="$RUN/db" --socket="$SOCK" --port=$DB_PORT \
        --bind-address=127.0.0.1 --lower-case-table-names=1 --character-set-server=utf8mb4 \
        --collation-server=utf8mb4_general_ci --pid-file="$RUN/mariadb.pid" --log-error="$RUN/mariadb.err" &
    PIDS+=($!)
    for _ in $(seq 60); do sql -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
    if [ -n "$new" ]; then
        sql -e "create database billing default character set utf8mb4;
                create user billing@'127.0.0.1' identified by 'billing';
                grant all on billing.* to billing@'127.0.0.1';"
        sql billing < "$TOP/db/schema.sql"
    fi
}

start_site() {
    mkdir -p "$RUN"
    sed -e "s#RUN#$RUN#g; s#WEB#$TOP/Web#g; s#HTTP_PORT#$HTTP_PORT#g; s#FCGI_PORT#$FCGI_PORT#g" \
        "$TOP/host/nginx.conf" > "$RUN/nginx.conf"
    fastcgi-mono-server4 /applications=/:"$TOP/Web" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
    PIDS+=($!)
    nginx -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log" -g 'daemon off;' 2>>"$RUN/nginx-error.log" &
    PIDS+=($!)
    for _ in $(seq 120); do
        curl -s -o /dev/null "http://127.0.0.1:$HTTP_PORT/login.aspx" && return 0
        sleep 1
    done
    echo "the site did not answer; see $RUN/fastcgi.log" >&2
    return 1
}

stop_all() {
    for pid in "${PIDS[@]}"; do kill "$pid" 2>/dev/null; done
    wait 2>/dev/null
    PIDS=()
}
