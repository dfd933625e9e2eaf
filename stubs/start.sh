#!/usr/bin/env bash
# 启动命令（代替在 Windows 上直接运行程序）：需要时先构建；启动 stubs/server 的替身服务器（目录、版本记录、软件包下载）；
# 把 manager.example、updates.example 指向 127.0.0.1；PATH 加上 stubs/bin（explorer.exe 替身）；
# 在独立的工作目录 run/ 里用 MONO_IOMAP=all 运行程序，没有 DISPLAY 时用 xvfb-run。
# 在 Mono 下，系统设置 里的安装目录和下载目录要选绝对路径，运行 才能找到装好的程序（SoftwareFile.ExePath 用反斜杠拼接）。
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
EXE=$ROOT/src/bin/Debug/net48/IxsaRio.exe
SERVER=$ROOT/stubs/server/bin/Debug/net48/StubServer.exe

# 输出不存在或有源文件比它新时构建
stale() { [ ! -f "$1" ] || [ -n "$(find $2 -newer "$1" \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' \) -not -path '*/obj/*' -not -path '*/bin/*' | head -n 1)" ]; }
if stale "$EXE" "$ROOT/src $ROOT/stubs/AntdUI"; then dotnet build "$ROOT/src/IxsaRio.csproj"; fi
if stale "$SERVER" "$ROOT/stubs/server"; then dotnet build "$ROOT/stubs/server/StubServer.csproj"; fi

SUDO=; [ -w /etc/hosts ] || SUDO=sudo
for host in manager.example updates.example; do
    grep -Eq "^[^#]*[[:space:]]$host([[:space:]]|\$)" /etc/hosts || echo "127.0.0.1 $host" | $SUDO tee -a /etc/hosts >/dev/null
done

mkdir -p "$ROOT/run"
cd "$ROOT/run"
# MONO_IOMAP 下程序建 C:\… 目录时用整个名字，读写文件时却当作多级目录：让整名链接到多级目录，两者才是同一处，
# 设置（config.xml）才能保存；首次启动时把下载目录和安装目录设为绝对路径，运行 才能找到装好的程序
app='C:/Program Files (x86)/上海岩联/软件管家系统'
mkdir -p "$app"
[ -L "${app//\//\\}" ] || ln -s "$app" "${app//\//\\}"
[ -f "$app/config.xml" ] || printf '<ConfigData><DownloadPath>%s</DownloadPath><AppPackagePath>%s</AppPackagePath></ConfigData>\n' "$PWD/下载" "$PWD/软件安装包" > "$app/config.xml"
# 服务器要在 /etc/hosts 改好之后启动，才会接受这两个主机名的请求
if ! curl -sf http://127.0.0.1:50800/index/config >/dev/null 2>&1; then
    mono "$SERVER" 50800 >server.log 2>&1 &
    SERVER_PID=$!
    trap 'kill $SERVER_PID 2>/dev/null' EXIT INT TERM
    for i in $(seq 50); do curl -sf http://127.0.0.1:50800/index/config >/dev/null 2>&1 && break; sleep 0.2; done
fi

export PATH="$ROOT/stubs/bin:$PATH" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono "$EXE" "$@"
else
    xvfb-run -a -s "-screen 0 1400x900x24" mono "$EXE" "$@"
fi
