-- ClinicOffice database: the tables and functions the program reads and writes on its log-on and home path.
CREATE TABLE clinic (
    id      bigserial PRIMARY KEY,
    name    varchar(100) NOT NULL,
    email   varchar(200) NOT NULL DEFAULT ''
);

CREATE TABLE staff (
    id            bigserial PRIMARY KEY,
    clinic_id     bigint NOT NULL REFERENCES clinic(id),
    username      varchar(3) NOT NULL UNIQUE,
    name          varchar(100) NOT NULL,
    -- Read by frmHealthcodeSetup (Program.CO.GetStaff): doctors are Healthcode providers.
    firstname     varchar(50) NOT NULL DEFAULT '',
    lastname      varchar(50) NOT NULL DEFAULT '',
    doctor        boolean NOT NULL DEFAULT false,
    -- SHA-256 of the password, lower-case hex.
    last_password varchar(64) NOT NULL DEFAULT ''
);

CREATE TABLE options (
    id    serial PRIMARY KEY,
    name  varchar(100) NOT NULL UNIQUE,
    value text NOT NULL DEFAULT ''
);

-- The clinic's own words for terms the screens show (CO.LookupWord); a word without a row shows as itself.
CREATE TABLE words (
    word varchar(100) PRIMARY KEY,
    text varchar(200) NOT NULL
);

CREATE FUNCTION CO_GetOption(option_id integer) RETURNS text
    LANGUAGE sql STABLE
    AS $$ SELECT coalesce((SELECT value FROM options WHERE id = option_id), '') $$;

CREATE TABLE staff_setting (
    staff_id bigint NOT NULL REFERENCES staff(id),
    name     varchar(100) NOT NULL,
    value    text,
    PRIMARY KEY (staff_id, name)
);

-- Zoom accounts (frmZoomAccounts, cZoomHelper): the token is stored encrypted (CO_DB.SQL.Encrypt).
CREATE TABLE tblZoomAccounts (
    zoomacc_id           bigserial PRIMARY KEY,
    acctname             varchar(200) NOT NULL DEFAULT '',
    email                varchar(200) NOT NULL DEFAULT '',
    zoomuserid           varchar(100),
    staff_id             bigint REFERENCES staff(id),
    zoomacc_public       varchar(32),
    zoomacc_refreshtoken text,
    metadata             text
);

CREATE TABLE tblZoomUsers (
    zoomuser_zoomacc_id bigint NOT NULL REFERENCES tblZoomAccounts(zoomacc_id),
    zoomuser_id         varchar(100) NOT NULL,
    name                varchar(200) NOT NULL DEFAULT '',
    email               varchar(200) NOT NULL DEFAULT '',
    role_name           varchar(50) NOT NULL DEFAULT '',
    status              varchar(50) NOT NULL DEFAULT '',
    PRIMARY KEY (zoomuser_zoomacc_id, zoomuser_id)
);

CREATE TABLE tblZoomMeetingUsers (
    zoommu_id         bigserial PRIMARY KEY,
    zoommu_zoomacc_id bigint NOT NULL REFERENCES tblZoomAccounts(zoomacc_id),
    zoommu_zoomuser_id varchar(100) NOT NULL
);

-- Healthcode service codes (frmHealthcodeSetup, ZalvaDor.HealthcodeProvider): the code, its
-- description and category, and the clinic's own GP and central codes mapped to it.
CREATE TABLE healthcode_service_code (
    healthcode_id varchar(20) PRIMARY KEY,
    "desc"        varchar(200) NOT NULL DEFAULT '',
    category      varchar(50) NOT NULL DEFAULT '',
    gp_code       varchar(50) NOT NULL DEFAULT '',
    central_code  varchar(50) NOT NULL DEFAULT ''
);

-- reports, dashboard, tasks and messages (issue 19)
-- Stored reports (cReport, ucReports): the SQL a report runs, the field its search filters on, its
-- criteria, its output ("Grid" or "Layout") and its options (cReportOptions).
CREATE TABLE tblReports (
    report_id      bigserial PRIMARY KEY,
    report_name    varchar(200) NOT NULL DEFAULT '',
    report_sql     text NOT NULL DEFAULT '',
    search_fld     varchar(100) NOT NULL DEFAULT '',
    criteria       text NOT NULL DEFAULT '',
    output_format  varchar(20) NOT NULL DEFAULT 'Grid',
    report_options text NOT NULL DEFAULT '',
    category       varchar(100) NOT NULL DEFAULT '',
    modified       timestamp NOT NULL DEFAULT now()
);

-- email (issue 17): the staff members' mail accounts (cEmailacc): the IMAP server that holds the
-- folders and the SMTP server that sends; the password encrypted (CO_DB.SQL.Encrypt); extdata is
-- cEmailaccExtData's XML.
CREATE TABLE emailacc (
    id              bigserial PRIMARY KEY,
    owner_staff_id  bigint NOT NULL DEFAULT 0,
    name            varchar(200) NOT NULL DEFAULT '',
    email_address   varchar(200) NOT NULL DEFAULT '',
    imap_server     varchar(200) NOT NULL DEFAULT '',
    imap_port       integer NOT NULL DEFAULT 993,
    smtp_server     varchar(200) NOT NULL DEFAULT '',
    smtp_port       integer NOT NULL DEFAULT 587,
    username        varchar(200) NOT NULL DEFAULT '',
    password        text NOT NULL DEFAULT '',
    extdata         text NOT NULL DEFAULT ''
);

-- SMS (issue 18): the messages sent (cSMSController, frmSendSMS) and the replies read from the provider's inbox.
CREATE TABLE smshistory (
    id              serial PRIMARY KEY,
    created         timestamp NOT NULL DEFAULT now(),
    msg_type        integer,
    per_id          bigint,
    app_id          bigint,
    recall_id       bigint,
    per_name        text,
    per_mobile      text,
    per_tel         text,
    msg             text,
    msg_status      text,
    msg_ref         text,
    staff_to_mobile text,
    msg_priv_pref   integer
);
CREATE TABLE sms_inbox (
    id         serial PRIMARY KEY,
    received   timestamp NOT NULL,
    originator text,
    msg        text
);
-- Staff tasks (cTasks, ucTaskCentre). The CREATE is issue 14's, copied as it is (keep one); the task
-- centre adds the task's notes, reminder, importance (0 none, 1 low, 2 normal, 3 high) and whether
-- every staff member sees it. An unlinked task has record_type 0 and record_id 0.
CREATE TABLE task (
    id          bigserial PRIMARY KEY,
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    text        text NOT NULL DEFAULT '',
    done        boolean NOT NULL DEFAULT false,
    staff       varchar(3) NOT NULL DEFAULT ''
);
ALTER TABLE task ADD COLUMN notes text NOT NULL DEFAULT '',
    ADD COLUMN reminder_time timestamp,
    ADD COLUMN importance integer NOT NULL DEFAULT 2,
    ADD COLUMN global boolean NOT NULL DEFAULT false;
