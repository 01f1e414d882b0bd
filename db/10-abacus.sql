-- The Abacus database: the tables that the Abacus parts' SQL names, and the stored procedures that
-- they call, for PostgreSQL behind the SQL Server stand-in (stubs/SqlServer). scripts/start-sqlserver
-- loads the files of db/ in name order. A SQL Server database is a schema of the same name in
-- lower case; text columns are citext, as SQL Server compares strings without case. A stored
-- procedure is a function: it returns its rows (SETOF), or as an integer the count of rows it changed.
CREATE SCHEMA IF NOT EXISTS abacus;
SET search_path TO abacus, public;

CREATE TABLE tr_jobstore (
    storeid uuid PRIMARY KEY,
    username citext,
    docname citext,
    copies integer,
    pages integer,
    colorpages integer,
    duplex integer,
    "collate" integer,
    width double precision,
    length double precision,
    submitdate timestamp,
    machinename citext,
    application citext,
    jobidentifier citext,
    printerdriver citext,
    filepath citext,
    filesize bigint,
    language integer,
    entrytype integer,
    createdate timestamp,
    trackmodule citext,
    status integer DEFAULT 0,
    processed integer DEFAULT 0,
    clienttrackingport integer,
    printed integer DEFAULT 0,
    ipaddress citext,
    clienttrackingmacname citext
);

CREATE TABLE tr_users (
    userid uuid PRIMARY KEY,
    username citext,
    password citext,
    userstatus integer DEFAULT 0,
    maxjobcount integer DEFAULT 0,
    status integer DEFAULT 0,
    pin citext,
    fname citext,
    lname citext,
    email citext,
    overrideperm integer DEFAULT 0,
    quota integer DEFAULT 0,
    locationkey citext,
    cardid citext,
    deviceopcontrol integer DEFAULT 0,
    printreleasecontrol integer DEFAULT 0,
    department citext,
    groupname citext
);

CREATE TABLE tr_devices (
    deviceid uuid PRIMARY KEY,
    devicename citext,
    status integer DEFAULT 0,
    defaultmedia citext,
    friendlyname citext,
    devicetype integer,
    remotehost citext,
    hostport integer,
    fmmanaged integer DEFAULT 0,
    locationkey citext,
    providerkey citext,
    serialnumber citext,
    processflags integer DEFAULT 0,
    enablerulesbasedprinting integer DEFAULT 0,
    enablefollowme integer DEFAULT 0,
    enablehostageprinting integer DEFAULT 0,
    languagecaps integer DEFAULT 0,
    devicecaps integer DEFAULT 0,
    configdata citext,
    remarks citext,
    copyboxname citext,
    ipaddress citext,
    followmedrivername citext
);

CREATE TABLE tr_masterdevicelist (
    name citext,
    serialnumber citext,
    ipaddress citext,
    followmedrivername citext,
    printercode citext,
    lat double precision,
    lon double precision
);

CREATE TABLE tr_appsettings (name citext PRIMARY KEY, settingvalue citext);

CREATE TABLE tr_customfields (fldcode citext PRIMARY KEY, name citext, depends citext, status integer DEFAULT 0);

CREATE TABLE tr_customfieldvalues (fldcode citext, parentkey citext, key citext, value citext, status integer DEFAULT 0);

CREATE TABLE mi_codes (codeidentifier citext, codedesc citext);

CREATE TABLE mi_billingcodes (codeid citext PRIMARY KEY, codedesc citext, remarks citext, isbillable integer DEFAULT 0, status integer DEFAULT 0);

CREATE TABLE tr_departments (departmentid citext PRIMARY KEY, name citext);

CREATE TABLE tr_projects (
    projectnumber citext PRIMARY KEY,
    projectname citext,
    projectdescription citext,
    flags integer DEFAULT 0,
    defphasenumber citext,
    billingcode citext,
    departmentid citext,
    status integer DEFAULT 0,
    activestatus integer DEFAULT 0
);

CREATE TABLE tr_projectphases (
    projectnumber citext,
    phasenumber citext,
    phasename citext,
    phasedescription citext,
    status integer DEFAULT 0,
    activestatus integer DEFAULT 0
);

CREATE TABLE tr_usersmru (
    mruid serial PRIMARY KEY,
    username citext,
    projectnumber citext,
    phasenumber citext,
    billingcodedesc citext,
    notes citext,
    customfield citext,
    isfavourite integer DEFAULT 0,
    createtimeutc timestamp DEFAULT (now() AT TIME ZONE 'UTC')
);

CREATE TABLE tr_userfavorites (username citext, status integer DEFAULT 0, fieldtype smallint, fieldvalue citext);

-- Filled by DeviceHandlerManager with positional VALUES: (id, xml) and (serial, user, billing user, id).
CREATE TABLE tr_billingstate (id citext PRIMARY KEY, xmldata citext);
CREATE TABLE tr_userbillingstate (serialnumber citext, username citext, billinguser citext, billingstateid citext);

-- usp_JobStore_q @strCase = 'USER' (a user's held jobs, newest first) | 'DISPATCH' | 'STOREID' (one job)
CREATE FUNCTION usp_jobstore_q(strcase citext, username citext DEFAULT NULL, storeid uuid DEFAULT NULL)
    RETURNS SETOF tr_jobstore LANGUAGE sql STABLE AS $$
    SELECT * FROM tr_jobstore j
    WHERE (usp_jobstore_q.strcase = 'USER' AND j.username = usp_jobstore_q.username AND j.status = 0)
       OR (usp_jobstore_q.strcase IN ('DISPATCH', 'STOREID') AND j.storeid = usp_jobstore_q.storeid)
    ORDER BY j.createdate DESC $$;

-- usp_JobStore_i: stores one held job.
CREATE FUNCTION usp_jobstore_i(username citext, docname citext, copies integer, pages integer, colorpages integer,
    duplex integer, "collate" integer, width double precision, length double precision, submitdate timestamp,
    machinename citext, application citext, jobidentifier citext, printerdriver citext, filepath citext,
    filesize bigint, language integer, entrytype integer, createdate timestamp, trackmodule citext,
    status integer, processed integer, clienttrackingport integer, storeid uuid)
    RETURNS integer LANGUAGE sql AS $$
    WITH added AS (
        INSERT INTO tr_jobstore (storeid, username, docname, copies, pages, colorpages, duplex, "collate", width, length,
            submitdate, machinename, application, jobidentifier, printerdriver, filepath, filesize, language, entrytype,
            createdate, trackmodule, status, processed, clienttrackingport)
        VALUES ($24, $1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23)
        RETURNING 1)
    SELECT count(*)::integer FROM added $$;

-- usp_JobStore_Delete @Case = 'PRINTED' (marks the job printed) | 'DELETE' (removes it)
CREATE FUNCTION usp_jobstore_delete(storeid uuid, "case" citext, followmedriver citext DEFAULT NULL,
    avoiduserprstatisticsinsert integer DEFAULT 0)
    RETURNS integer LANGUAGE plpgsql AS $$
DECLARE changed integer := 0;
BEGIN
    IF usp_jobstore_delete."case" = 'PRINTED' THEN
        UPDATE tr_jobstore j SET printed = 1 WHERE j.storeid = usp_jobstore_delete.storeid;
        GET DIAGNOSTICS changed = ROW_COUNT;
    ELSIF usp_jobstore_delete."case" = 'DELETE' THEN
        DELETE FROM tr_jobstore j WHERE j.storeid = usp_jobstore_delete.storeid;
        GET DIAGNOSTICS changed = ROW_COUNT;
    END IF;
    RETURN changed;
END $$;

-- usp_TR_MasterDeviceList_All @strCase = 'GET_SERIAL_IP' | 'GET_IP' | 'GET_SERIAL': the matching devices.
CREATE FUNCTION usp_tr_masterdevicelist_all(strcase citext, serialnumber citext DEFAULT NULL, ipaddress citext DEFAULT NULL)
    RETURNS SETOF tr_masterdevicelist LANGUAGE sql STABLE AS $$
    SELECT * FROM tr_masterdevicelist d
    WHERE (usp_tr_masterdevicelist_all.strcase IN ('GET_SERIAL_IP', 'GET_SERIAL') AND d.serialnumber = usp_tr_masterdevicelist_all.serialnumber
           OR usp_tr_masterdevicelist_all.strcase NOT IN ('GET_SERIAL_IP', 'GET_SERIAL'))
      AND (usp_tr_masterdevicelist_all.strcase IN ('GET_SERIAL_IP', 'GET_IP') AND d.ipaddress = usp_tr_masterdevicelist_all.ipaddress
           OR usp_tr_masterdevicelist_all.strcase NOT IN ('GET_SERIAL_IP', 'GET_IP'))
      AND usp_tr_masterdevicelist_all.strcase IN ('GET_SERIAL_IP', 'GET_IP', 'GET_SERIAL') $$;

-- usp_TR_JobStore_Cleanup @Case = 'UPDATE' (marks a track module's held jobs older than @Hours as
-- removed) | 'DELETE' (deletes the track module's removed jobs)
CREATE FUNCTION usp_tr_jobstore_cleanup("case" citext, trackmodule citext, hours integer DEFAULT 0)
    RETURNS integer LANGUAGE plpgsql AS $$
DECLARE changed integer := 0;
BEGIN
    IF usp_tr_jobstore_cleanup."case" = 'UPDATE' THEN
        UPDATE tr_jobstore j SET status = 1
        WHERE j.trackmodule = usp_tr_jobstore_cleanup.trackmodule AND j.status = 0
          AND j.createdate < localtimestamp - usp_tr_jobstore_cleanup.hours * interval '1 hour';
        GET DIAGNOSTICS changed = ROW_COUNT;
    ELSIF usp_tr_jobstore_cleanup."case" = 'DELETE' THEN
        DELETE FROM tr_jobstore j WHERE j.trackmodule = usp_tr_jobstore_cleanup.trackmodule AND j.status = 1;
        GET DIAGNOSTICS changed = ROW_COUNT;
    END IF;
    RETURN changed;
END $$;
