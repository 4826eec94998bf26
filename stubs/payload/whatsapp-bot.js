// Stand-in for the app's whatsapp-bot module; the installer only checks that it is there.
module.exports = {};
