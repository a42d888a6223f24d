#!/usr/bin/env bash
# Starts the site: builds what changed, then the SQL Server stand-in (127.0.0.1:1433), fastcgi-mono-server4
# (127.0.0.1:9000) serving PelneLor.Web/src and nginx (127.0.0.1:8080). Logs and pid files go to .data/.
set -eu
cd "$(dirname "$0")"
root=$(pwd)
mkdir -p .data/nginx
./stop.sh >/dev/null 2>&1 || true

wait_port() {  # port seconds name
    for _ in $(seq "$2"); do
        if (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null; then return 0; fi
        sleep 1
    done
    echo "$3 did not open port $1; see .data/$3.log" >&2
    exit 1
}

# build_if_changed <output dll> <project> <source folder>: builds when the output is missing or older than a source
build_if_changed() {
    if [ ! -f "$1" ] || [ -n "$(find "$3" \( -name bin -o -name obj -o -name .data -o -name tests \) -prune -o \( -name '*.cs' -o -name '*.csproj' -o -name '*.props' \) -newer "$1" -print -quit)" ]; then
        echo "Building $2 ..."
        dotnet build "$2" -nologo -v q
    fi
}
build_if_changed PelneLor.Web/src/bin/PelneLor.Web.dll PelneLor.Web/PelneLorWeb.csproj .
sql_dll=$(dotnet msbuild stubs/SqlServer/SqlServer.csproj -nologo -getProperty:TargetPath)
build_if_changed "$sql_dll" stubs/SqlServer/SqlServer.csproj stubs/SqlServer

echo "Starting the SQL Server stand-in on 127.0.0.1:1433 ..."
nohup dotnet "$sql_dll" --port 1433 --data .data/pelnelor.db --init PelneLor.Database > .data/sqlserver.log 2>&1 &
echo $! > .data/sqlserver.pid
wait_port 1433 120 sqlserver

echo "Starting fastcgi-mono-server4 on 127.0.0.1:9000 ..."
# no file watching (MONO_MANAGED_WATCHER=disabled): Mono's System.Web deadlocks when a change to a compiled page's file
# (a channel folder deleted on ChannelManage) arrives while another page compiles, and then answers no request
MONO_IOMAP=all MONO_MANAGED_WATCHER=disabled nohup fastcgi-mono-server4 "/applications=/:$root/PelneLor.Web/src/" /socket=tcp:127.0.0.1:9000 > .data/fastcgi.log 2>&1 &
echo $! > .data/fastcgi.pid
wait_port 9000 60 fastcgi

echo "Starting nginx on 127.0.0.1:8080 ..."
nginx -p "$root" -c deploy/nginx.conf -e .data/nginx-error.log
wait_port 8080 10 nginx-error

echo "PelneLor is up: http://127.0.0.1:8080/  (admin: http://127.0.0.1:8080/Admin/Default.aspx)"
