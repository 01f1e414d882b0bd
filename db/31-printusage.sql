-- The PrintUsage database's users, administrators, cards, groups, configurations (functions and
-- fees), print servers, printers and print queue, as the VelveTia business layer (VelveTia.Business)
-- reads and writes them for the Solvimex MDS site (117). Settings are in printusage.settings.
SET search_path TO printusage, public;

CREATE TABLE configs (
    configid serial PRIMARY KEY,
    configtype citext              -- U user, G group, P printer, S server, A all
);

CREATE TABLE configfunction (
    configid integer PRIMARY KEY,
    monoprint citext, colorprint citext, monocopy citext, colorcopy citext, scan citext, fax citext
);

-- Unit costs by paper size, in the order of ConfigsBLL.GetUnitCost.
CREATE TABLE configfee (
    configid integer,
    papersize citext,
    black numeric, twincolor numeric, fullcolor numeric,
    imageblack numeric, imagetwincolor numeric, imagefullcolor numeric,
    replaceblack numeric, replacetwincolor numeric, replacefullcolor numeric,
    changeblack numeric, changetwincolor numeric, changefullcolor numeric,
    copyimage numeric,
    PRIMARY KEY (configid, papersize)
);

CREATE TABLE groups (
    groupid serial PRIMARY KEY,
    groupname citext,
    parentid integer,
    configid integer
);

CREATE TABLE users (
    userid serial PRIMARY KEY,
    username citext UNIQUE,
    userpassword citext,
    userfullname citext,
    useremail citext,
    cardid citext,
    pin citext,
    groupid integer,
    configid integer,
    balance numeric DEFAULT 0,
    unlimited boolean DEFAULT false
);

CREATE TABLE admins (
    adminid serial PRIMARY KEY,
    adminname citext UNIQUE,
    adminpassword citext
);

-- Card numbers of cards whose reader gives another ID.
CREATE TABLE cards (
    cardid citext PRIMARY KEY,
    cardnumber citext
);

CREATE TABLE servers (
    serverid serial PRIMARY KEY,
    servername citext,
    uda04 citext,                  -- the HTTP port the server gives job content on
    configid integer
);

CREATE TABLE printers (
    printerid serial PRIMARY KEY,
    printername citext,
    printerip citext,
    serverid integer,
    configid integer,
    topaccessusername citext,
    topaccesspassword citext,
    validationmode citext,         -- MDS or LDAP
    dpi integer
);

CREATE TABLE printqueue (
    queue_id citext PRIMARY KEY,
    document_title citext,
    print_server citext,
    printerid integer,
    imgfilename citext,
    color citext,
    user_name citext,
    queue_type citext,             -- F follow-me
    submit_time timestamp DEFAULT now()
);

RESET search_path;
