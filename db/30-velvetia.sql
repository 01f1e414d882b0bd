-- VelveTia MinoTix's trap log (an Access file, Log\TrapLog.mdb, on Windows; stubs/Jet hands its
-- statements to the SQL Server stand-in): one row a job notification, the notification's values in
-- OID1..OID124 (OID1 the printer name, OID2 the device's log id).
CREATE SCHEMA IF NOT EXISTS traplog;
DO $$
BEGIN
    EXECUTE 'CREATE TABLE traplog.trapinfo (id serial PRIMARY KEY, '
        || (SELECT string_agg(format('oid%s citext', n), ', ') FROM generate_series(1, 124) AS n) || ')';
END
$$;

-- The PrintUsage database's settings (name F0, value F1), as VelveTia EvraTix writes the EWB main
-- page there.
CREATE SCHEMA IF NOT EXISTS printusage;
CREATE TABLE printusage.settings (
    f0 citext PRIMARY KEY,
    f1 citext
);
