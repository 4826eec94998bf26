// Stand-in for the app's product-tag-service module; the installer only checks that it is there.
module.exports = {};
