-- The BITS_ScanToSIMS database (InstallerTemporaryEncryption writes its Params), for PostgreSQL behind
-- the SQL Server stand-in (stubs/SqlServer): a schema of the same name in lower case.
CREATE SCHEMA IF NOT EXISTS bits_scantosims;
SET search_path TO bits_scantosims, public;

CREATE TABLE params (name citext, value citext, description citext);
