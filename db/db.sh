# Local MariaDB for the sites and the tests; sourced by ./test.sh and ./start.sh.
# The server's files live in $ROOT/.data (git-ignored); it listens on 127.0.0.1:3307.

ROOT="${ROOT:-$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)}"
DB_DATA="$ROOT/.data"
DB_DIR="$DB_DATA/mysql"
DB_SOCK="$DB_DATA/mysql.sock"
DB_PID="$DB_DATA/mysql.pid"
DB_LOG="$DB_DATA/mysql.err"
DB_PORT=3307
DB_NAME=tutoring
DB_USER=tutoring
DB_PASS=tutoring

db_sql() {
    mariadb --no-defaults -uroot --socket="$DB_SOCK" --default-character-set=utf8mb4 "$@"
}

db_start() {
    mkdir -p "$DB_DIR"
    if ! mariadb-admin --no-defaults -uroot --socket="$DB_SOCK" ping >/dev/null 2>&1; then
        if [ -z "$(ls -A "$DB_DIR")" ]; then
            mariadb-install-db --no-defaults --user=root --datadir="$DB_DIR" \
                --auth-root-authentication-method=normal >"$DB_DATA/install.log" 2>&1 \
                || { tail -n 20 "$DB_DATA/install.log" >&2; return 1; }
        fi
        setsid mariadbd --no-defaults --user=root --datadir="$DB_DIR" --socket="$DB_SOCK" \
            --port="$DB_PORT" --bind-address=127.0.0.1 --pid-file="$DB_PID" --log-error="$DB_LOG" \
            --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
            </dev/null >/dev/null 2>&1 &
        local i
        for i in $(seq 1 60); do
            mariadb-admin --no-defaults -uroot --socket="$DB_SOCK" ping >/dev/null 2>&1 && break
            sleep 1
        done
        if ! mariadb-admin --no-defaults -uroot --socket="$DB_SOCK" ping >/dev/null 2>&1; then
            echo "MariaDB did not start; see $DB_LOG" >&2
            tail -n 20 "$DB_LOG" >&2
            return 1
        fi
    fi
    db_sql <<SQL || return 1
CREATE DATABASE IF NOT EXISTS \`$DB_NAME\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
GRANT ALL PRIVILEGES ON \`$DB_NAME\`.* TO '$DB_USER'@'127.0.0.1';
GRANT ALL PRIVILEGES ON \`$DB_NAME\`.* TO '$DB_USER'@'localhost';
SQL
    local tables
    tables=$(db_sql -N -e "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema='$DB_NAME'") || return 1
    if [ "$tables" = "0" ]; then
        db_sql "$DB_NAME" <"$ROOT/db/schema.sql" || return 1
        db_sql "$DB_NAME" <"$ROOT/db/seed.sql" || return 1
    fi
}

db_stop() {
    local pid i
    pid=$(cat "$DB_PID" 2>/dev/null || pgrep -f -- "mariadbd --no-defaults --user=root --datadir=$DB_DIR ")
    [ -n "$pid" ] || return 0
    mariadb-admin --no-defaults -uroot --socket="$DB_SOCK" shutdown >/dev/null 2>&1 || kill "$pid" 2>/dev/null
    for i in $(seq 1 30); do
        kill -0 "$pid" 2>/dev/null || return 0
        sleep 1
    done
}
