# Build, test, data setup and start of the add-in under Mono (see README.md).
NUGET := $(HOME)/.nuget/packages
XUNIT := $(NUGET)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
SETUP := setup/bin/Debug/net48/Setup.exe
SERVER_EXE := stubs/TranslationServer/bin/Debug/net48/TranslationServer.exe
HOST := stubs/Host/bin/Debug/net48/PowerPointHost.exe
export MONO_IOMAP := all

.PHONY: test build data server start

# Builds src, stubs, setup and tests, then runs the tests under Xvfb.
test: build
	xvfb-run -a mono $(XUNIT) tests/bin/Debug/net48/Tests.dll -noappdomain -parallel none

build:
	dotnet build tests/Tests.csproj

# Installs the data under /usr/share/QuranElvitroAddIns and the server stand-in's folder server-data/.
data: build
	mkdir -p build/npm
	cd build/npm && npm install --no-save --no-package-lock quran-json@3.1.2
	mono $(SETUP) build/npm/node_modules/quran-json/dist server-data

# The translation server stand-in at http://localhost:8085/.
server: build
	mono $(SERVER_EXE) server-data http://localhost:8085/

# The PowerPoint stand-in with the add-in; under Xvfb when there is no display.
start: build
	if [ -n "$$DISPLAY" ]; then mono $(HOST); else xvfb-run -a -s "-screen 0 1400x900x24" mono $(HOST); fi
