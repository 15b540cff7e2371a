# Sourced by ./test.sh and ./start.sh: build, MariaDB (db/db.sh), the two sites behind nginx.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
. "$ROOT/db/db.sh"

build() {
    dotnet build "$ROOT/Tutoring.sln" -nologo -v q
}

# site_start NAME WEBROOT PORT
site_start() {
    mkdir -p "$2/App_Data/ViewState" "$2/App_Data/Mail"
    (cd "$2" && MONO_IOMAP=all exec nohup fastcgi-mono-server4 --applications=/:"$2" \
        --socket=tcp:127.0.0.1:"$3" > "$ROOT/.data/$1.log" 2>&1) &
    echo $! > "$ROOT/.data/$1.pid"
}

sites_start() {
    mkdir -p "$ROOT/.data/nginx"
    site_start web "$ROOT/Web/src" 9080
    site_start admin "$ROOT/Lanletia/src" 9081
    nginx -p "$ROOT/" -c "$ROOT/host/nginx.conf" || return 1
    for port in 8080 8081; do
        for i in $(seq 1 60); do
            case $(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/") in
                000|502) sleep 1 ;;
                *) break ;;
            esac
        done
    done
}

sites_stop() {
    [ -f "$ROOT/.data/nginx/nginx.pid" ] && nginx -p "$ROOT/" -c "$ROOT/host/nginx.conf" -s quit 2>/dev/null
    for name in web admin; do
        if [ -f "$ROOT/.data/$name.pid" ]; then
            pid=$(cat "$ROOT/.data/$name.pid")
            kill "$pid" 2>/dev/null
            for i in 1 2 3 4 5; do kill -0 "$pid" 2>/dev/null && sleep 1; done
            kill -9 "$pid" 2>/dev/null
            rm -f "$ROOT/.data/$name.pid"
        fi
    done
    return 0
}

start_all() {
    db_start && sites_start
}

stop_all() {
    sites_stop
    db_stop
}
