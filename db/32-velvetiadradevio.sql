-- What the VelveTia DradeVio plug-in (114) reads and writes in the PrintUsage database beside the
-- tables of 31-printusage.sql: settings with more values (F2, F3: the FTP server's user and
-- password), the DRADEVIO MFPs' own columns of a printer, the users a printer admits, the users an
-- agent stands for, and the print logs that a printed job's content is joined to.
SET search_path TO printusage, public;

ALTER TABLE settings ADD COLUMN f2 citext, ADD COLUMN f3 citext;

ALTER TABLE printers
    ADD COLUMN kmadminpassword citext,     -- the MFP's administrator password
    ADD COLUMN cardreaderip citext,        -- the network card reader beside the MFP
    ADD COLUMN mfpserialnumber citext,
    ADD COLUMN iscardlogin citext,         -- Y: card login allowed
    ADD COLUMN isfollowme citext,          -- Y: follow-me jobs released at login
    ADD COLUMN cardidparser citext;        -- card-ID parser class, empty for none

-- A printer with rows here admits only these users; one without admits all.
CREATE TABLE printerusers (
    printerid integer,
    userid integer,
    PRIMARY KEY (printerid, userid)
);

-- agentuserid releases the jobs of userid too.
CREATE TABLE useragents (
    userid integer,
    agentuserid integer,
    PRIMARY KEY (userid, agentuserid)
);

CREATE TABLE printlogs (
    logid serial PRIMARY KEY,
    printerid integer,
    printername citext,
    jobid citext,                  -- the device's job ID
    functionguid citext,
    username citext,
    imgfilename citext,
    rawfilename citext,
    submittime timestamp
);

RESET search_path;
