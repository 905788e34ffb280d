DLL = StandaloneFileBrowser.dll
OSASCRIPT = /usr/bin/osascript

$(DLL): src/*.cs stubs/UnityEngine/*.cs
	mcs -target:library -out:$@ $^

# Zamena za osascript se instalira samo kada ga nema
$(OSASCRIPT):
	install -m 755 stubs/osascript $@

Tests.dll: tests/*.cs $(DLL)
	mcs -target:library -pkg:nunit -r:$(DLL) -out:$@ tests/*.cs

test: Tests.dll $(OSASCRIPT)
	nunit-console -nologo -noresult Tests.dll

Example.exe: example/Example.cs $(DLL)
	mcs -r:$(DLL) -out:$@ example/Example.cs

example: Example.exe $(OSASCRIPT)
	mono Example.exe

.PHONY: test example
