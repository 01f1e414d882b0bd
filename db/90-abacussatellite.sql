-- The AbacusSatellite database: the own database of a satellite server (the Satellite registry key of
-- scripts/start-abacusauth), a second database of the Abacus schema. Loaded after the other files of
-- db/, it copies every table and stored procedure of abacus into its own schema.
CREATE SCHEMA IF NOT EXISTS abacussatellite;
SET search_path TO abacussatellite, public;
DO $$
DECLARE r record;
BEGIN
    FOR r IN SELECT tablename FROM pg_tables WHERE schemaname = 'abacus' LOOP
        EXECUTE format('CREATE TABLE abacussatellite.%I (LIKE abacus.%I INCLUDING ALL)', r.tablename, r.tablename);
    END LOOP;
    FOR r IN SELECT p.oid FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace WHERE n.nspname = 'abacus' LOOP
        EXECUTE replace(pg_get_functiondef(r.oid), 'abacus.', 'abacussatellite.');
    END LOOP;
END $$;
