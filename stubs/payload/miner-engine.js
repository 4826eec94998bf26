// Stand-in for the app's miner-engine module; the installer only checks that it is there.
module.exports = {};
