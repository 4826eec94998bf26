// Stand-in for the app's local database module: on require it creates the data store, a JSON
// file in the install folder, and offers reading and writing it whole.
const fs = require('fs');
const path = require('path');

const file = path.join(__dirname, 'ixrevia-sales.db.json');
if (!fs.existsSync(file)) {
  fs.writeFileSync(file, '{}');
}

module.exports = {
  read: () => JSON.parse(fs.readFileSync(file, 'utf8')),
  write: (data) => fs.writeFileSync(file, JSON.stringify(data))
};
