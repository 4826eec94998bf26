// Stand-in for the app's send-box-engine module; the installer only checks that it is there.
module.exports = {};
