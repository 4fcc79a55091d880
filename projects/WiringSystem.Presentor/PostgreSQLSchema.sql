-- The PostgreSQL tables that WiringSystem.Presentor's PostgreSQLProcessor writes,
-- for a local server. Written from the statements in 053_.../PostgreSQLProcessor.cs; no file of the
-- tree holds the original schema. Run it as a superuser with psql (see README):
--     psql -h 127.0.0.1 -U postgres -f projects/WiringSystem.Presentor/PostgreSQLSchema.sql
--
-- * Two databases, named exactly as the connection strings name them (case matters): "MIMS" (user
--   dba) and "yuPVQ" (user postgres).
-- * The INSERTs give no column list and bind their values by position, so each table's columns
--   stand in the order of the statement's parameter list; a column after those (subgroup.regdate)
--   takes its default.
-- * Column types follow the .NET values bound to them (strings, int, double). Dates are bound as
--   "yyyy-MM-dd" strings, so they are text columns.
-- * The code inserts first and, where the row exists ("이미 인서트되어 있는 키 조합"), updates it or
--   skips it. The primary keys below are the columns each UPDATE matches on; where the code only
--   skips (sublistmatrix, uniquecirbom, similarityratio, proc_carinfo, proc_usage) the key is the
--   columns that name one row (chosen for this build).

DO $$
BEGIN
    IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'dba') THEN
        CREATE ROLE dba LOGIN PASSWORD '<password>';  -- the password the connection string carries
    END IF;
END
$$;

CREATE DATABASE "MIMS" OWNER dba;
CREATE DATABASE "yuPVQ" OWNER postgres;

\connect "MIMS"
SET ROLE dba;

-- postgreSQL_uniqSubList(…, "sublist", …): FrmBomProgress, per unique sub list
CREATE TABLE sublist (
    prjcode   text NOT NULL,
    grpcode   text NOT NULL,
    uniqueid  text NOT NULL,
    cir_no    text NOT NULL,
    contents  text,
    regdate   text,
    subno     text,
    PRIMARY KEY (prjcode, grpcode, uniqueid, cir_no)
);

-- postgreSQL_uniqSubList(…, "sublistmatrix", …)
CREATE TABLE sublistmatrix (
    prjcode   text NOT NULL,
    grpcode   text NOT NULL,
    uniqueid  text NOT NULL,
    part_no   text NOT NULL,
    PRIMARY KEY (prjcode, grpcode, uniqueid, part_no)
);

-- postgreSQL_uniqSubList(…, "subgroup", …): the update sets subgroup and regdate
CREATE TABLE subgroup (
    prjcode   text NOT NULL,
    grpcode   text NOT NULL,
    uniqueid  text NOT NULL,
    revision  text NOT NULL,
    subgroup  text,
    regdate   text DEFAULT to_char(current_date, 'YYYY-MM-DD'),
    PRIMARY KEY (prjcode, grpcode, uniqueid, revision)
);

-- postgreSQL_uniqCirBom: QTY is bound as a double
CREATE TABLE uniquecirbom (
    prjcode         text NOT NULL,
    grpcode         text NOT NULL,
    uniqueid        text NOT NULL,
    cir_no          text NOT NULL,
    category        text NOT NULL,
    internalnumber  text NOT NULL,
    qty             double precision,
    unit            text,
    PRIMARY KEY (prjcode, grpcode, uniqueid, cir_no, category, internalnumber)
);

-- postgreSQL_simRatio (MFGBomSimilarRatio)
CREATE TABLE similarityratio (
    prjcode      text NOT NULL,
    grpcode      text NOT NULL,
    partnumber1  text NOT NULL,
    circount1    integer,
    partnumber2  text NOT NULL,
    circount2    integer,
    simratio     double precision,
    PRIMARY KEY (prjcode, grpcode, partnumber1, partnumber2)
);

-- postgreSQL_GeneralWire / postgreSQL_SpecialWire: wire master (domain '170')
CREATE TABLE erpmsm_mstr (
    msm_domain          text NOT NULL,
    msm_spc_cd          text NOT NULL,
    msm_dscr            text,
    msm_work_size       integer,
    msm_sh_gubun        text,
    msm_tr_spc          text,
    msm_cm_ch           text,
    msm_write_date      text,
    msm_write_id        text,
    msm_update_date     text,
    msm_update_id       text,
    msm_interface_date  text,
    PRIMARY KEY (msm_domain, msm_spc_cd)
);

-- postgreSQL_GeneralWire / postgreSQL_SpecialWire: cross-section per wire code
CREATE TABLE erpmhsj_cross (
    mhsj_domain          text NOT NULL,
    mhsj_code            text NOT NULL,
    mhsj_jegl            text,
    mhsj_wire_h          double precision NOT NULL,
    mhsj_cros            double precision,
    mhsj_remark          text,
    mhsj_imsi01          text,
    mhsj_imsi02          text,
    mhsj_write_date      text,
    mhsj_write_id        text,
    mhsj_update_date     text,
    mhsj_update_id       text,
    mhsj_interface_date  text,
    PRIMARY KEY (mhsj_domain, mhsj_code, mhsj_wire_h)
);

-- postgreSQL_StandardTime (Mh_ResultForm_Assy): assembly man-hours per part number
CREATE TABLE fenvivo_st_table (
    prjcode     text NOT NULL,
    grpcode     text NOT NULL,
    partnumber  text NOT NULL,
    cir_qty     integer,
    cc          double precision,
    sub         double precision,
    unwinding   double precision,
    assy        double precision,
    clip        double precision,
    backend1    double precision,
    clip_insp   double precision,
    circuit     double precision,
    backend2    double precision,
    vision      double precision,
    cover       double precision,
    structure   double precision,
    packing     double precision,
    feeder      double precision,
    assysum     double precision,
    gongsusum   double precision,
    PRIMARY KEY (prjcode, grpcode, partnumber)
);

\connect "yuPVQ"

-- postgreSQL_FMEA (IntegratedBOM): car / step / item / item revision from the revision text
CREATE TABLE proc_carinfo (
    car      text NOT NULL,
    step     text NOT NULL,
    item     text NOT NULL,
    itemrev  text NOT NULL,
    revst    text,
    PRIMARY KEY (car, step, item, itemrev)
);

CREATE TABLE proc_usage (
    car          text NOT NULL,
    step         text NOT NULL,
    item         text NOT NULL,
    itemrev      text NOT NULL,
    internalnum  text NOT NULL,
    itemtype     text,
    descrip      text,
    mattype      text,
    PRIMARY KEY (car, step, item, itemrev, internalnum)
);

-- sq is bound as a double
CREATE TABLE proc_sublist (
    car      text NOT NULL,
    step     text NOT NULL,
    item     text NOT NULL,
    itemrev  text NOT NULL,
    cir_no   text NOT NULL,
    wnameq   text,
    sq       double precision,
    fpc      text,
    ftml     text,
    jsb      text,
    ttml     text,
    tpc      text,
    tw       text,
    PRIMARY KEY (car, step, item, itemrev, cir_no)
);
