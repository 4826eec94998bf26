// Stand-in for the app's affiliate-capturer module; the installer only checks that it is there.
module.exports = {};
