#!/usr/bin/env bash
# 启动网站：fastcgi-mono-server4 跑站点目录，nginx 在 127.0.0.1:端口 前置（重写规则见 nginx.conf）。
# 用法：Web/start.sh [站点目录] [端口]，或环境变量 SITE、PORT；默认 Web/src、8080。
# 前台运行，退出（Ctrl+C、TERM）时两者都停；运行时文件（pid、日志、临时目录、socket）都在私有临时目录。
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
site="$(cd "${1:-${SITE:-$here/src}}" && pwd)"
port="${2:-${PORT:-8080}}"
run="$(mktemp -d "${TMPDIR:-/tmp}/site.XXXXXX")"

# 没有数据库时按 DAL/schema.sql 建库
mkdir -p "$site/App_Data"
if [ ! -f "$site/App_Data/site.db" ]; then
    sqlite3 "$site/App_Data/site.db" ".read '$here/../DAL/schema.sql'"
fi

sed -e "s|@PORT@|$port|g" -e "s|@SITE@|$site|g" -e "s|@RUN@|$run|g" "$here/nginx.conf" > "$run/nginx.conf"
user=""
if [ "$(id -u)" = 0 ]; then user="user root;"; fi

pids=""
stop() {
    trap - EXIT INT TERM
    [ -n "$pids" ] && kill $pids 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$run"
}
trap stop EXIT
trap 'exit 0' INT TERM

TMPDIR="$run" MONO_IOMAP=all fastcgi-mono-server4 --applications="/:$site" --socket="unix:$run/fcgi.sock" &
pids="$!"
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log" -g "daemon off; $user" &
pids="$pids $!"
echo "site $site at http://127.0.0.1:$port/"
wait -n
