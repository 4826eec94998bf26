// Stand-in for the app's licence guard: the first call starts the 7-day trial in the data
// store, later calls report the days left, or expired once they have run out. No key is accepted.
const db = require('./db.js');

const TRIAL_DAYS = 7;
const DAY_MS = 24 * 60 * 60 * 1000;

const LicenseGuard = {
  getLicenseStatus() {
    const data = db.read();
    if (!data.trialStart) {
      data.trialStart = new Date().toISOString();
      db.write(data);
    }
    const daysLeft = TRIAL_DAYS - Math.floor((Date.now() - Date.parse(data.trialStart)) / DAY_MS);
    return daysLeft > 0 ? { status: 'trial', daysLeft } : { status: 'expired', daysLeft: 0 };
  }
};

module.exports = { LicenseGuard };
