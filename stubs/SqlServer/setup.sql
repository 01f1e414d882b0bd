-- Stand-in for Microsoft SQL Server (see README, "Stand-ins"): the T-SQL functions and operators
-- that the project's SQL calls, made in PostgreSQL. scripts/start-sqlserver loads this file into
-- the schema public before the files of db/. citext gives SQL Server's case-insensitive strings.
CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
SET search_path TO public;

-- SPACE(n): n blanks.
CREATE OR REPLACE FUNCTION space(n integer) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', n) $$;

-- ISNULL(a, b): the stand-in writes ISNULL( as "isnull"( since ISNULL is a PostgreSQL keyword.
CREATE OR REPLACE FUNCTION "isnull"(value anyelement, replacement anyelement) RETURNS anyelement
    LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(value, replacement) $$;
CREATE OR REPLACE FUNCTION "isnull"(value text, replacement text) RETURNS text
    LANGUAGE sql IMMUTABLE AS $$ SELECT coalesce(value, replacement) $$;

-- GETDATE(), GETUTCDATE(): the local and the UTC date and time.
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;
CREATE OR REPLACE FUNCTION getutcdate() RETURNS timestamp
    LANGUAGE sql STABLE AS $$ SELECT now() AT TIME ZONE 'UTC' $$;

-- LEN(s): the length without trailing blanks.
CREATE OR REPLACE FUNCTION len(value text) RETURNS integer
    LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim(value, ' ')) $$;

-- a + b on strings: concatenation (NULL when either side is NULL, as in SQL Server).
DO $$ BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprleft = 'text'::regtype AND oprright = 'text'::regtype) THEN
        CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
    END IF;
END $$;

-- geography: a point on the earth. The stand-in writes geography::F( as geography_f( and
-- a.STDistance(b) as a <-> (b); the distance is in metres, on a sphere.
DO $$ BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_type WHERE typname = 'geography') THEN
        CREATE TYPE geography AS (lat double precision, lon double precision, srid integer);
    END IF;
END $$;

CREATE OR REPLACE FUNCTION geography_point(lat double precision, lon double precision, srid integer) RETURNS geography
    LANGUAGE sql IMMUTABLE AS $$ SELECT ROW(lat, lon, srid)::geography $$;

-- STPointFromText('POINT(lon lat)', srid)
CREATE OR REPLACE FUNCTION geography_stpointfromtext(wkt text, srid integer) RETURNS geography
    LANGUAGE sql IMMUTABLE AS $$
    SELECT ROW(split_part(p, ' ', 2)::double precision, split_part(p, ' ', 1)::double precision, srid)::geography
    FROM (SELECT trim(regexp_replace(wkt, '^\s*POINT\s*\((.*)\)\s*$', '\1', 'i')) AS p) AS t $$;

CREATE OR REPLACE FUNCTION geography_stdistance(a geography, b geography) RETURNS double precision
    LANGUAGE sql IMMUTABLE AS $$
    SELECT 2 * 6371008.8 * asin(sqrt(
        power(sin(radians(b.lat - a.lat) / 2), 2) +
        cos(radians(a.lat)) * cos(radians(b.lat)) * power(sin(radians(b.lon - a.lon) / 2), 2))) $$;

DO $$ BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '<->' AND oprleft = 'geography'::regtype) THEN
        CREATE OPERATOR <-> (LEFTARG = geography, RIGHTARG = geography, FUNCTION = geography_stdistance);
    END IF;
END $$;
