' Stand-in for the app's launcher: starts the bundled node with server.js, hidden, without waiting.
CreateObject("WScript.Shell").Run "runtime\node.exe server.js", 0, False
