#!/usr/bin/env bash
# 测试命令：没有 mono 或 xvfb-run 时从 Debian 安装，构建整个解决方案并在 Xvfb 下运行测试
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
export MONO_IOMAP=all
dotnet build IxsaRio.sln
xvfb-run -a dotnet test IxsaRio.sln --no-build
