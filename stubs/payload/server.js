// Stand-in for the app's local server: serves public/index.html on 127.0.0.1, on the port
// set by IXREVIA_PORT (3000 when unset).
const http = require('http');
const fs = require('fs');
const path = require('path');

const port = Number(process.env.IXREVIA_PORT) || 3000;

http.createServer((req, res) => {
  res.writeHead(200, { 'Content-Type': 'text/html; charset=utf-8' });
  res.end(fs.readFileSync(path.join(__dirname, 'public', 'index.html')));
}).listen(port, '127.0.0.1');
