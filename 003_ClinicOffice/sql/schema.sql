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

-- Records and editors: people (patients and contacts in one table, per), companies,
-- invoices, payments (appointments: the diary's block), the record locks of open editors, and the flags, tasks and
-- messages written against a record. Other names the code uses for these are views.
CREATE TABLE company (
    id            bigserial PRIMARY KEY,
    clinic_id     bigint REFERENCES clinic(id),
    name          varchar(200) NOT NULL DEFAULT '',
    address1      varchar(100) NOT NULL DEFAULT '',
    address2      varchar(100) NOT NULL DEFAULT '',
    address3      varchar(100) NOT NULL DEFAULT '',
    towncity      varchar(100) NOT NULL DEFAULT '',
    county        varchar(100) NOT NULL DEFAULT '',
    postcode      varchar(20) NOT NULL DEFAULT '',
    country       varchar(100) NOT NULL DEFAULT '',
    telephone     varchar(50) NOT NULL DEFAULT '',
    fax           varchar(50) NOT NULL DEFAULT '',
    email         varchar(200) NOT NULL DEFAULT '',
    webpage       varchar(200) NOT NULL DEFAULT '',
    notes         text NOT NULL DEFAULT '',
    deleted       boolean NOT NULL DEFAULT false
);

-- kind: P patient, C contact.
CREATE TABLE per (
    id                bigserial PRIMARY KEY,
    kind              char(1) NOT NULL DEFAULT 'P',
    clinic_id         bigint REFERENCES clinic(id),
    code              varchar(30) NOT NULL DEFAULT '',
    title             varchar(30) NOT NULL DEFAULT '',
    firstname         varchar(50) NOT NULL DEFAULT '',
    middlename        varchar(50) NOT NULL DEFAULT '',
    lastname          varchar(50) NOT NULL DEFAULT '',
    previous_surname  varchar(50) NOT NULL DEFAULT '',
    knownas           varchar(50) NOT NULL DEFAULT '',
    company_id        bigint REFERENCES company(id),
    address1          varchar(100) NOT NULL DEFAULT '',
    address2          varchar(100) NOT NULL DEFAULT '',
    address3          varchar(100) NOT NULL DEFAULT '',
    towncity          varchar(100) NOT NULL DEFAULT '',
    county            varchar(100) NOT NULL DEFAULT '',
    postcode          varchar(20) NOT NULL DEFAULT '',
    country           varchar(100) NOT NULL DEFAULT '',
    telephone         varchar(50) NOT NULL DEFAULT '',
    worktel           varchar(50) NOT NULL DEFAULT '',
    mobile            varchar(50) NOT NULL DEFAULT '',
    fax               varchar(50) NOT NULL DEFAULT '',
    email             varchar(200) NOT NULL DEFAULT '',
    webpage           varchar(200) NOT NULL DEFAULT '',
    sex               char(1) NOT NULL DEFAULT '',
    dob               date,
    registration_date date DEFAULT current_date,
    category_id       bigint,
    status_id         bigint,
    occupation_id     bigint,
    maritalstatus_id  bigint,
    referredby_id     bigint,
    staff_id          bigint REFERENCES staff(id),
    gp_id             bigint,
    familyhead_id     bigint,
    refby_per_id      bigint,
    invrecipient_id   bigint,
    insurer_id        bigint,
    respparty_id      bigint,
    insurance_ref     varchar(50) NOT NULL DEFAULT '',
    weight            numeric(8,2),
    height            numeric(8,2),
    discount_percent  numeric(5,2) NOT NULL DEFAULT 0,
    inv_due_days      integer,
    is_contact        boolean NOT NULL DEFAULT false,
    consent           boolean NOT NULL DEFAULT false,
    password          varchar(64) NOT NULL DEFAULT '',
    portrait          bytea,
    notes             text NOT NULL DEFAULT '',
    merged            char(1) NOT NULL DEFAULT 'N',
    master_id         bigint,
    created_by        varchar(3),
    modified_by       varchar(3),
    deleted           boolean NOT NULL DEFAULT false
);
CREATE VIEW patients AS SELECT * FROM per WHERE kind = 'P';
-- The diary's names for the same rows (forenames, surname).
CREATE VIEW patient AS SELECT per.*, firstname AS forenames, lastname AS surname FROM per WHERE kind = 'P';
CREATE VIEW contacts AS SELECT * FROM per WHERE kind = 'C';
CREATE VIEW contact AS SELECT * FROM contacts;
-- The patients list's names for the same rows.
CREATE VIEW "PATIENTS" AS SELECT id AS "PATIENT_ID", title AS "TITLE", firstname AS "FORENAME", lastname AS "SURNAME",
    previous_surname AS "PREVIOUS_SURNAME", address1 AS "ADDRESS_LINE_1", address2 AS "ADDRESS_LINE_2",
    address3 AS "ADDRESS_LINE_3", towncity AS "CITY", postcode AS "POSTCODE", dob AS "DATE_OF_BIRTH",
    merged AS "OLD_RECORD_INDICATOR", master_id AS "MASTER_ID", clinic_id AS "CLINIC_ID"
    FROM per WHERE kind = 'P';

CREATE TABLE invoice (
    id          bigserial PRIMARY KEY,
    per_id      bigint REFERENCES per(id),
    company_id  bigint REFERENCES company(id),
    clinic_id   bigint REFERENCES clinic(id),
    number      varchar(30) NOT NULL DEFAULT '',
    date        date NOT NULL DEFAULT current_date,
    total       numeric(12,2) NOT NULL DEFAULT 0,
    paid        numeric(12,2) NOT NULL DEFAULT 0,
    notes       text NOT NULL DEFAULT '',
    deleted     boolean NOT NULL DEFAULT false
);

CREATE TABLE payment (
    id          bigserial PRIMARY KEY,
    per_id      bigint REFERENCES per(id),
    invoice_id  bigint REFERENCES invoice(id),
    clinic_id   bigint REFERENCES clinic(id),
    date        date NOT NULL DEFAULT current_date,
    amount      numeric(12,2) NOT NULL DEFAULT 0,
    method      varchar(30) NOT NULL DEFAULT '',
    reference   varchar(100) NOT NULL DEFAULT '',
    notes       text NOT NULL DEFAULT '',
    deleted     boolean NOT NULL DEFAULT false
);

-- A person's account as the balance label reads it: code and balance (invoiced less paid).
CREATE VIEW person AS SELECT p.id AS per_id, p.code AS permediid,
    coalesce((SELECT sum(total) FROM invoice WHERE per_id = p.id AND NOT deleted), 0)
    - coalesce((SELECT sum(amount) FROM payment WHERE per_id = p.id AND NOT deleted), 0) AS accbalance
    FROM per p;

-- One row a record open in an editor; holder is the editor that holds it, in process pid on host.
CREATE TABLE rec_lock (
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    holder      varchar(32) NOT NULL,
    staff       varchar(100) NOT NULL DEFAULT '',
    ip          varchar(100) NOT NULL DEFAULT '',
    description text NOT NULL DEFAULT '',
    host        varchar(100) NOT NULL DEFAULT '',
    pid         integer NOT NULL DEFAULT 0,
    locked_at   timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (record_type, record_id)
);

-- Flags, tasks and messages written against a record (record_type is the program's eRecordType).
CREATE TABLE flag (
    id          bigserial PRIMARY KEY,
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    text        text NOT NULL DEFAULT '',
    alert_type  integer NOT NULL DEFAULT 0,
    properties  integer NOT NULL DEFAULT 0,
    removed     boolean NOT NULL DEFAULT false,
    staff       varchar(3) NOT NULL DEFAULT ''
);
CREATE TABLE task (
    id          bigserial PRIMARY KEY,
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    text        text NOT NULL DEFAULT '',
    done        boolean NOT NULL DEFAULT false,
    staff       varchar(3) NOT NULL DEFAULT ''
);
CREATE TABLE msg (
    id          bigserial PRIMARY KEY,
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    text        text NOT NULL DEFAULT '',
    staff       varchar(3) NOT NULL DEFAULT ''
);
-- The custom lists (List_Form) and their choices (List_Choice), edited in the Custom Lists editor; the
-- lists a person's fields choose from are seeded. listentry names each choice with its list's name.
-- A person's quotes (status P pending, F invoiced) and the invoices they raise as they fall due.
CREATE TABLE list_form (
    idu       bigserial PRIMARY KEY,
    listname  varchar(50) NOT NULL DEFAULT ''
);
CREATE TABLE list_choice (
    ida          bigserial PRIMARY KEY,
    formlist_id  bigint NOT NULL REFERENCES list_form(idu) ON DELETE CASCADE,
    optiontext   varchar(100) NOT NULL DEFAULT ''
);
INSERT INTO list_form (listname) VALUES ('PatCategory'), ('PatStatus'), ('Occupation'), ('MaritalStatus'), ('ReferredBy');
CREATE VIEW listentry AS SELECT c.ida AS id, f.listname AS list, c.optiontext AS name, true AS active
    FROM list_choice c JOIN list_form f ON f.idu = c.formlist_id;
CREATE TABLE quote (
    id          bigserial PRIMARY KEY,
    per_id      bigint REFERENCES per(id),
    company_id  bigint REFERENCES company(id),
    status      char(1) NOT NULL DEFAULT 'P',
    total       numeric(12,2) NOT NULL DEFAULT 0,
    deleted     boolean NOT NULL DEFAULT false
);
CREATE TABLE quote_expiry (
    id          bigserial PRIMARY KEY,
    quote_id    bigint REFERENCES quote(id),
    per_id      bigint REFERENCES per(id),
    invoice_id  bigint REFERENCES invoice(id)
);

-- reports, dashboard, tasks and messages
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
-- Staff tasks (cTasks, ucTaskCentre) in the table task: the task centre adds the task's notes,
-- reminder, importance (0 none, 1 low, 2 normal, 3 high) and whether every staff member sees it. An
-- unlinked task has record_type 0 and record_id 0.
ALTER TABLE task ADD COLUMN notes text NOT NULL DEFAULT '',
    ADD COLUMN reminder_time timestamp,
    ADD COLUMN importance integer NOT NULL DEFAULT 2,
    ADD COLUMN global boolean NOT NULL DEFAULT false;
-- The task editor (frmMiniEditorTask, cTask): the task's due date, whether it is for one user (0) or
-- several (1), the staff member it is from, its patient and clinic (0 for none), and its recipients.
ALTER TABLE task ADD COLUMN due_date timestamp,
    ADD COLUMN assignment integer NOT NULL DEFAULT 0,
    ADD COLUMN from_staff_id bigint NOT NULL DEFAULT 0,
    ADD COLUMN per_id bigint NOT NULL DEFAULT 0,
    ADD COLUMN clinic_id bigint NOT NULL DEFAULT 0;
CREATE TABLE task_staff (
    task_id  bigint NOT NULL REFERENCES task(id) ON DELETE CASCADE,
    staff_id bigint NOT NULL REFERENCES staff(id),
    PRIMARY KEY (task_id, staff_id)
);
-- Internal messages (frmMsgEditor, cMsgs) in the table msg: one row a recipient, from and to a
-- staff member, shown from send_date on; received_state 'U' unread, 'R' read (its read receipt).
-- record_type/record_id are the linked record (0, 0 for none).
ALTER TABLE msg ADD COLUMN from_staff_id bigint NOT NULL DEFAULT 0,
    ADD COLUMN to_staff_id bigint NOT NULL DEFAULT 0,
    ADD COLUMN subject varchar(200) NOT NULL DEFAULT '',
    ADD COLUMN urgent_flag char(1) NOT NULL DEFAULT 'N',
    ADD COLUMN request_receipt char(1) NOT NULL DEFAULT 'N',
    ADD COLUMN send_date timestamp NOT NULL DEFAULT now(),
    ADD COLUMN create_date timestamp NOT NULL DEFAULT now(),
    ADD COLUMN received_state char(1) NOT NULL DEFAULT 'U';
-- Saved charts (cChart, ucChart): the title, the grid they chart, cChartBuilder's settings, and whether
-- the chart shows when its grid opens.
CREATE TABLE chart (
    id              bigserial PRIMARY KEY,
    title           varchar(200) NOT NULL DEFAULT '',
    grid_name       varchar(100) NOT NULL DEFAULT '',
    settings        text NOT NULL DEFAULT '',
    show_at_startup boolean NOT NULL DEFAULT false
);

-- card terminals: CardSave
-- frmCardSaveTerminal's transactions (ClinicOffice.cCardsave): the request sent, the gateway's answer, paid or not.
CREATE TABLE cardsave (
    id                      bigserial PRIMARY KEY,
    merchant_id             text NOT NULL DEFAULT '',
    order_id                text NOT NULL DEFAULT '',
    transaction_type        integer NOT NULL DEFAULT 0,
    request_sent            text NOT NULL DEFAULT '',
    response_received       text NOT NULL DEFAULT '',
    response_code           integer NOT NULL DEFAULT 0,
    reason_code             integer NOT NULL DEFAULT 0,
    reason_code_description text NOT NULL DEFAULT '',
    message                 text NOT NULL DEFAULT '',
    auth_code               text NOT NULL DEFAULT '',
    cross_ref               text NOT NULL DEFAULT '',
    paid                    boolean NOT NULL DEFAULT false,
    ref_pay_id              bigint,
    ref_per_id              bigint,
    created                 timestamp NOT NULL DEFAULT now()
);
-- The ids DBUtil.GetNewRecordID hands out for a completed card transaction.
CREATE SEQUENCE financialtransactions_id_seq;

-- email: the staff members' mail accounts (cEmailacc): the IMAP server that holds the
-- folders and the SMTP server that sends; the password encrypted (CO_DB.SQL.Encrypt); extdata is
-- cEmailaccExtData's XML.
CREATE TABLE emailacc (
    id              bigserial PRIMARY KEY,
    owner_staff_id  bigint NOT NULL DEFAULT 0,
    name            varchar(200) NOT NULL DEFAULT '',
    email_address   varchar(200) NOT NULL DEFAULT '',
    sender_name     varchar(200) NOT NULL DEFAULT '',
    imap_server     varchar(200) NOT NULL DEFAULT '',
    imap_port       integer NOT NULL DEFAULT 993,
    smtp_server     varchar(200) NOT NULL DEFAULT '',
    smtp_port       integer NOT NULL DEFAULT 587,
    username        varchar(200) NOT NULL DEFAULT '',
    password        text NOT NULL DEFAULT '',
    extdata         text NOT NULL DEFAULT ''
);

-- SMS: the messages sent (cSMSController, frmSendSMS) and the replies read from the provider's inbox.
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
-- The message centre (frmSendSMS): the gateway account, the custom texts sent, the staff's own mobile
-- numbers, the templates (ucSMSEditor), and each patient's text preference and do-not-use status.
CREATE TABLE configuration (
    sms_uid text,
    sms_pw  text
);
CREATE TABLE sent_smss (
    id       serial PRIMARY KEY,
    created  timestamp NOT NULL DEFAULT now(),
    num      text,
    text     text,
    per_id   bigint,
    staff_id bigint
);
CREATE TABLE staff_contact (
    user_id        bigint PRIMARY KEY,
    formatted_cell text NOT NULL DEFAULT ''
);
CREATE TABLE msg_template (
    template_name varchar(100) NOT NULL,
    template_text text NOT NULL DEFAULT '',
    msg_type_id   integer NOT NULL,
    is_active     boolean NOT NULL DEFAULT true,
    PRIMARY KEY (template_name, msg_type_id)
);
CREATE FUNCTION spGetMsgTemplates(pMsgTypeID integer, FilterIsActive integer)
    RETURNS TABLE (Template_Name varchar, Template_Text text) LANGUAGE sql
    AS $$ SELECT template_name, template_text FROM msg_template
          WHERE msg_type_id = pMsgTypeID AND (FilterIsActive = 0 OR is_active) ORDER BY template_name $$;
CREATE FUNCTION spDeleteMsgTemplate(pName varchar) RETURNS integer LANGUAGE sql
    AS $$ WITH d AS (DELETE FROM msg_template WHERE template_name = pName RETURNING 1) SELECT count(*)::integer FROM d $$;
ALTER TABLE per ADD COLUMN work_private_pref integer NOT NULL DEFAULT 0, ADD COLUMN dnu_status varchar(50) NOT NULL DEFAULT '';
DROP VIEW patient;
CREATE VIEW patient AS SELECT per.*, firstname AS forenames, lastname AS surname FROM per WHERE kind = 'P';

-- Grid frames: purchase orders, listed by the Purchase Orders frame.
CREATE TABLE po (
    id         bigserial PRIMARY KEY,
    clinic_id  bigint REFERENCES clinic(id),
    number     varchar(30) NOT NULL DEFAULT '',
    date       date NOT NULL DEFAULT current_date,
    supplier   varchar(200) NOT NULL DEFAULT '',
    total      numeric(12,2) NOT NULL DEFAULT 0,
    notes      text NOT NULL DEFAULT ''
);

-- diary: rooms, appointment types and statuses (patients are the records' table per, named
-- patient by its view), appointments, staff working hours, the waiting list and recalls.
CREATE TABLE room (
    id        bigserial PRIMARY KEY,
    clinic_id bigint NOT NULL REFERENCES clinic(id),
    name      varchar(100) NOT NULL,
    active    boolean NOT NULL DEFAULT true
);

CREATE TABLE apptype (
    id     bigserial PRIMARY KEY,
    name   varchar(100) NOT NULL,
    length integer NOT NULL DEFAULT 30,
    colour integer NOT NULL DEFAULT 0
);

CREATE TABLE appstatus (
    id        bigserial PRIMARY KEY,
    name      varchar(100) NOT NULL,
    cancelled boolean NOT NULL DEFAULT false
);

CREATE TABLE appointment (
    id           bigserial PRIMARY KEY,
    clinic_id    bigint NOT NULL REFERENCES clinic(id),
    per_id       bigint REFERENCES per(id),
    staff_id     bigint REFERENCES staff(id),
    room_id      bigint REFERENCES room(id),
    apptype_id   bigint REFERENCES apptype(id),
    appstatus_id bigint REFERENCES appstatus(id),
    start        timestamp NOT NULL,
    finish       timestamp NOT NULL,
    allday       boolean NOT NULL DEFAULT false,
    description  varchar(200) NOT NULL DEFAULT '',
    notes        text NOT NULL DEFAULT '',
    created      timestamp NOT NULL DEFAULT now()
);

-- A staff member's working hours at a clinic on a day of the week (0 = Sunday), with the room.
CREATE TABLE staff_hours (
    id          bigserial PRIMARY KEY,
    staff_id    bigint NOT NULL REFERENCES staff(id),
    clinic_id   bigint NOT NULL REFERENCES clinic(id),
    weekday     smallint NOT NULL CHECK (weekday BETWEEN 0 AND 6),
    start_time  time NOT NULL,
    finish_time time NOT NULL,
    room_id     bigint REFERENCES room(id)
);

-- Grid frames: the staff list without the password column.
CREATE VIEW staff_list AS SELECT id, clinic_id, username, name, firstname, lastname, doctor FROM staff;

-- Merges the record slave into master (ucGridStaff.MergeStaffRecords): every row of the tables of the
-- schema that names the slave in a column <record_table>_id (contacts_table among them) names the master
-- instead; where that would give the master a second row under one key, the slave's rows are dropped.
-- Then the slave record is deleted.
CREATE FUNCTION MergeRecordData(master bigint, slave bigint, contacts_table text, record_table text) RETURNS void
    LANGUAGE plpgsql AS $$
DECLARE
    t record;
BEGIN
    IF master = slave THEN
        RETURN;
    END IF;
    FOR t IN SELECT c.table_name FROM information_schema.columns c
             JOIN information_schema.tables tb ON tb.table_schema = c.table_schema AND tb.table_name = c.table_name
             WHERE c.table_schema = current_schema() AND tb.table_type = 'BASE TABLE' AND c.column_name = record_table || '_id'
    LOOP
        BEGIN
            EXECUTE format('UPDATE %I SET %I = $1 WHERE %I = $2', t.table_name, record_table || '_id', record_table || '_id') USING master, slave;
        EXCEPTION WHEN unique_violation THEN
            EXECUTE format('DELETE FROM %I WHERE %I = $1', t.table_name, record_table || '_id') USING slave;
        END;
    END LOOP;
    EXECUTE format('DELETE FROM %I WHERE id = $1', record_table) USING slave;
END $$;

-- Card terminals: each card transaction a terminal screen sends, with the provider's answer.
CREATE TABLE paylog (
    id                serial PRIMARY KEY,
    created           timestamp NOT NULL DEFAULT now(),
    provider          varchar(30) NOT NULL,
    trans_type        varchar(30) NOT NULL,
    amount            numeric(12,2) NOT NULL,
    clinic_id         bigint,
    per_id            bigint,
    pay_id            bigint,
    success           boolean NOT NULL DEFAULT false,
    status_msg        text,
    auth_code         text,
    card_type         text,
    card_last4        varchar(4),
    card_expiry_month integer,
    card_expiry_year  integer,
    card_token        text,
    transaction_id    text,
    ref_paylog_id     bigint,
    removed           boolean NOT NULL DEFAULT false
);

-- Grid frames: the records each staff member has pinned (the ribbon's Pins menu).
CREATE TABLE pin (
    staff_id    bigint NOT NULL REFERENCES staff(id),
    record_type integer NOT NULL,
    record_id   bigint NOT NULL,
    description varchar(200) NOT NULL DEFAULT '',
    pinned      timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (staff_id, record_type, record_id)
);

-- finance: the payment editor's columns of payment and invoice, the clinic's payment
-- methods, and a payment's allocations to invoices. An invoice's balance is its total less what is paid.
ALTER TABLE payment ADD COLUMN date_time timestamp NOT NULL DEFAULT now();
ALTER TABLE payment ADD COLUMN paymethod_id bigint NOT NULL DEFAULT 0;
ALTER TABLE payment ADD COLUMN num varchar(50) NOT NULL DEFAULT '';
ALTER TABLE payment ADD COLUMN is_cashup integer NOT NULL DEFAULT 0;
ALTER TABLE payment ADD COLUMN allocated boolean NOT NULL DEFAULT true;
ALTER TABLE invoice ADD COLUMN batch_id bigint NOT NULL DEFAULT 0;
ALTER TABLE invoice ADD COLUMN balance numeric(12,2) GENERATED ALWAYS AS (total - paid) STORED;

-- A clinic's payment methods (cClinicMethod): method_id is the value a payment stores.
CREATE TABLE clinicmethod (
    id              bigserial PRIMARY KEY,
    clinic_id       bigint REFERENCES clinic(id),
    method_id       bigint NOT NULL DEFAULT 0,
    name            varchar(50) NOT NULL DEFAULT '',
    use_for_payment integer NOT NULL DEFAULT 1,
    is_default      integer NOT NULL DEFAULT 0
);

-- The part of a payment given to an invoice (treat_rec_type 'invoice', treatment_id the invoice).
CREATE TABLE paymentalloc (
    tid               bigserial PRIMARY KEY,
    pay_id            bigint NOT NULL REFERENCES payment(id),
    per_id            bigint REFERENCES per(id),
    treat_rec_type    varchar(30) NOT NULL DEFAULT 'invoice',
    treatment_id      bigint NOT NULL DEFAULT 0,
    treatment_item_id bigint NOT NULL DEFAULT 0,
    value             numeric(12,2) NOT NULL DEFAULT 0,
    spent             numeric(12,2) NOT NULL DEFAULT 0,
    bs                integer NOT NULL DEFAULT 0,
    date_time         timestamp NOT NULL DEFAULT now(),
    created           timestamp NOT NULL DEFAULT now()
);

-- The payment editor's allocation rows: each invoice of the payer that is still owed, or that this
-- payment has paid, with what this payment gave it (done, value) and what is still outstanding.
-- An invoice not yet paid by the payment stands with tid -(invoice id) until it is stored.
CREATE FUNCTION paymentgetallocdata(p_pay_id bigint) RETURNS TABLE (
    tid bigint, alloc_tid bigint, done boolean, value numeric, treat_rec_type varchar, treatment_id bigint,
    treatment_item_id bigint, per_id bigint, patient_id bigint, pay_id bigint, created timestamp, date_time timestamp,
    parents_types varchar, parents_ids bigint, type varchar, id bigint, number varchar, date date, total numeric,
    outstanding numeric) AS $$
    SELECT COALESCE(a.tid, -i.id), COALESCE(a.tid, -i.id), a.tid IS NOT NULL, a.value, 'invoice'::varchar, i.id,
        0::bigint, i.per_id, i.per_id, p.id, a.created, a.date_time, 'invoice'::varchar, i.id, 'invoice'::varchar, i.id,
        i.number, i.date, i.total, i.balance
    FROM payment p JOIN invoice i ON i.per_id = p.per_id AND NOT i.deleted
        LEFT JOIN paymentalloc a ON a.pay_id = p.id AND a.treatment_id = i.id AND a.treat_rec_type = 'invoice'
    WHERE p.id = p_pay_id AND (i.balance > 0 OR a.tid IS NOT NULL)
    ORDER BY i.date, i.id
$$ LANGUAGE sql;

-- A charge to an account (per_id, who is invoiced) for an item or treatment given to a patient,
-- perhaps at an appointment; inv_id is the invoice it was raised on (none while it is not invoiced),
-- and inv_desc the lines it shows there.
CREATE TABLE charge (
    id             bigserial PRIMARY KEY,
    clinic_id      bigint REFERENCES clinic(id),
    per_id         bigint NOT NULL REFERENCES per(id),
    patient_per_id bigint REFERENCES per(id),
    staff_id       bigint REFERENCES staff(id),
    app_id         bigint,
    itemcode       varchar(30) NOT NULL DEFAULT '',
    description    varchar(200) NOT NULL DEFAULT '',
    qty            numeric(10,2) NOT NULL DEFAULT 1,
    unitcost       numeric(12,2) NOT NULL DEFAULT 0,
    taxpercent     numeric(5,2) NOT NULL DEFAULT 0,
    net            numeric(12,2) NOT NULL DEFAULT 0,
    tax            numeric(12,2) NOT NULL DEFAULT 0,
    total          numeric(12,2) NOT NULL DEFAULT 0,
    date_time      timestamp NOT NULL DEFAULT now(),
    notes          text NOT NULL DEFAULT '',
    inv_id         bigint REFERENCES invoice(id),
    inv_desc       text NOT NULL DEFAULT ''
);

-- Stock items (what a purchase order's lines buy), and the purchase order editor's columns of po
-- (the supplier, a contact or patient of per, with the address the order goes to) and its lines.
CREATE TABLE item (
    id          bigserial PRIMARY KEY,
    code        varchar(30) NOT NULL DEFAULT '',
    description varchar(200) NOT NULL DEFAULT '',
    category    varchar(100) NOT NULL DEFAULT '',
    unitcost    numeric(12,2) NOT NULL DEFAULT 0,
    taxpercent  numeric(5,2) NOT NULL DEFAULT 0,
    active      boolean NOT NULL DEFAULT true
);
ALTER TABLE po ADD COLUMN supplier_id bigint REFERENCES per(id);
ALTER TABLE po ADD COLUMN reference varchar(50) NOT NULL DEFAULT '';
ALTER TABLE po ADD COLUMN address text NOT NULL DEFAULT '';
ALTER TABLE po ADD COLUMN net numeric(12,2) NOT NULL DEFAULT 0;
ALTER TABLE po ADD COLUMN tax numeric(12,2) NOT NULL DEFAULT 0;
ALTER TABLE po ADD COLUMN printed boolean NOT NULL DEFAULT false;
ALTER TABLE po ADD COLUMN delivered timestamp;
CREATE TABLE poline (
    id         bigserial PRIMARY KEY,
    po_id      bigint NOT NULL REFERENCES po(id) ON DELETE CASCADE,
    linenum    integer NOT NULL DEFAULT 1,
    item_id    bigint REFERENCES item(id),
    description varchar(200) NOT NULL DEFAULT '',
    quantity   integer NOT NULL DEFAULT 1,
    unitcost   numeric(12,2) NOT NULL DEFAULT 0,
    net        numeric(12,2) NOT NULL DEFAULT 0,
    taxpercent numeric(5,2) NOT NULL DEFAULT 0,
    tax        numeric(12,2) NOT NULL DEFAULT 0,
    total      numeric(12,2) NOT NULL DEFAULT 0
);

-- Teams of staff (Admin › Teams: frmMembership) and their members.
CREATE TABLE team (
    id   bigserial PRIMARY KEY,
    name varchar(100) NOT NULL
);
CREATE TABLE team_member (
    team_id  bigint NOT NULL REFERENCES team(id),
    staff_id bigint NOT NULL REFERENCES staff(id),
    PRIMARY KEY (team_id, staff_id)
);

-- Quotes (frmEditorQuote): the quote editor's columns of quote (its date, clinic, practitioner, room and
-- appointment type, the patient and who it is sent to, address, discount and totals) and its lines
-- (quoteline); the days an appointment type's quotes stand (conddetailslabel, by sectionid the type);
-- a clinic's default room and appointment type; the quotes' item list (custom.view_fee_desc) and the
-- practitioner an item belongs to (fee.feeownerid, custom.view_per_user) as views over item and staff.
ALTER TABLE quote ADD COLUMN date_time timestamp NOT NULL DEFAULT now(), ADD COLUMN clinic_id bigint REFERENCES clinic(id),
    ADD COLUMN staff_id bigint REFERENCES staff(id), ADD COLUMN room_id bigint REFERENCES room(id),
    ADD COLUMN apptype_id bigint REFERENCES apptype(id), ADD COLUMN expiry_date date, ADD COLUMN recipient_per_id bigint REFERENCES per(id),
    ADD COLUMN address text NOT NULL DEFAULT '', ADD COLUMN customer_ref varchar(50) NOT NULL DEFAULT '',
    ADD COLUMN notes text NOT NULL DEFAULT '', ADD COLUMN discperc numeric(5,2) NOT NULL DEFAULT 0,
    ADD COLUMN discamt numeric(12,2) NOT NULL DEFAULT 0, ADD COLUMN nettotal numeric(12,2) NOT NULL DEFAULT 0,
    ADD COLUMN taxtotal numeric(12,2) NOT NULL DEFAULT 0, ADD COLUMN from_app_id bigint;
CREATE TABLE quoteline (
    id          bigserial PRIMARY KEY,
    quote_id    bigint NOT NULL REFERENCES quote(id) ON DELETE CASCADE,
    linenum     integer NOT NULL DEFAULT 0,
    item_id     bigint REFERENCES item(id),
    description varchar(200) NOT NULL DEFAULT '',
    quantity    numeric(10,2) NOT NULL DEFAULT 1,
    unitcost    numeric(12,2) NOT NULL DEFAULT 0,
    net         numeric(12,2) NOT NULL DEFAULT 0,
    taxpercent  numeric(5,2) NOT NULL DEFAULT 0,
    tax         numeric(12,2) NOT NULL DEFAULT 0,
    total       numeric(12,2) NOT NULL DEFAULT 0,
    staff_id    bigint REFERENCES staff(id)
);
ALTER TABLE apptype ADD COLUMN quote_expiry_days integer NOT NULL DEFAULT 0;
CREATE VIEW conddetailslabel AS SELECT id AS sectionid, quote_expiry_days FROM apptype;
ALTER TABLE clinic ADD COLUMN default_room_id bigint, ADD COLUMN default_apptype_id bigint;
ALTER TABLE item ADD COLUMN owner_staff_id bigint REFERENCES staff(id);
CREATE SCHEMA custom;
CREATE VIEW custom.view_fee_desc AS SELECT id, unitcost AS fee, taxpercent, description AS full_desc, NULL::bigint AS typeid,
    NULL::bigint AS instructor_id, CASE WHEN active THEN 0 ELSE 1 END AS discontinued, category || ' ' || code AS fee_list_order FROM item;
CREATE VIEW fee AS SELECT id, owner_staff_id AS feeownerid FROM item;
CREATE VIEW custom.view_per_user AS SELECT id AS per_id, id AS user_id FROM staff;
-- Quick transactions (frmQuickTransaction): the days a clinic gives to pay an invoice (clinicdetails, the first
-- clinic's), and an item's stock (none: not kept in stock), which a sale takes from.
ALTER TABLE clinic ADD COLUMN account_period integer NOT NULL DEFAULT 30;
CREATE VIEW clinicdetails AS SELECT account_period FROM clinic ORDER BY id;
ALTER TABLE item ADD COLUMN stock integer;
-- The item picker (ucItemList) reads items and their categories under its own names: item's itm*
-- columns follow id, code, description and category, and a category is named by its text.
ALTER TABLE item ADD COLUMN itmid bigint GENERATED ALWAYS AS (id) STORED;
ALTER TABLE item ADD COLUMN itmcode varchar(30) GENERATED ALWAYS AS (code) STORED;
ALTER TABLE item ADD COLUMN itmdesc varchar(200) GENERATED ALWAYS AS (description) STORED;
ALTER TABLE item ADD COLUMN itmcatid varchar(100) GENERATED ALWAYS AS (category) STORED;
CREATE VIEW itemcategory AS SELECT DISTINCT category AS itmcatid, category AS itmcatdesc FROM item;
-- An item's stock at a clinic (ucStockDetails' cStock; cStockController's table): monitored or not, how many
-- are in stock (qty), how many to reorder and the level that reminds.
CREATE TABLE tblstockitems (
    stockitem_id bigserial PRIMARY KEY,
    item_id      bigint NOT NULL REFERENCES item(id) ON DELETE CASCADE,
    clinic_id    bigint NOT NULL,
    monitor      boolean NOT NULL DEFAULT false,
    qty          integer NOT NULL DEFAULT 0,
    reorderqty   integer NOT NULL DEFAULT 0,
    reorderrem   integer NOT NULL DEFAULT 0,
    UNIQUE (item_id, clinic_id)
);

-- email: the block and allow lists of mail addresses (ZenleVo.EmailBlackWhite);
-- list_type 0 is the block (black) list, 1 the allow (white) list.
CREATE TABLE email_blackwhite (
    id        bigserial PRIMARY KEY,
    list_type integer NOT NULL,
    address   varchar(200) NOT NULL
);

-- email: the e-mail frame (ucEmailFrame). emailifolders: an account's IMAP folders (read
-- from the server when the account is first opened; shortcut_name 'INBOX' marks the inbox;
-- unread_count as last listed; incl_in_sr: checked by send/receive; a subscribed folder has a row, see
-- frmEmailIMAPFolders); emailfolders: offline folders of a staff member; the access tables
-- give a staff member's permission on a folder (1 read, 2 write, 3 manage); _email: messages of
-- the offline store, with their files in _email_attachment; staff_props: the folder tree's open
-- nodes; translog: the transaction log.
CREATE TABLE emailifolders (
    id             bigserial PRIMARY KEY,
    emailacc_id    bigint NOT NULL REFERENCES emailacc(id) ON DELETE CASCADE,
    owner_staff_id bigint NOT NULL DEFAULT 0,
    name           varchar(200) NOT NULL,
    shortcut_name  varchar(50) NOT NULL DEFAULT '',
    imap_flags     integer NOT NULL DEFAULT 0,
    fixed_position boolean NOT NULL DEFAULT false,
    unread_count   integer NOT NULL DEFAULT 0,
    incl_in_sr     integer NOT NULL DEFAULT 1
);
CREATE TABLE emailifolderaccess (
    emailifolder_id bigint NOT NULL REFERENCES emailifolders(id) ON DELETE CASCADE,
    staff_id        bigint NOT NULL,
    permission      integer NOT NULL DEFAULT 1
);
CREATE TABLE emailfolders (
    id            bigserial PRIMARY KEY,
    staff_id      bigint NOT NULL,
    name          varchar(200) NOT NULL,
    shortcut_name varchar(50) NOT NULL DEFAULT ''
);
CREATE TABLE emailfolderaccess (
    emailfolder_id bigint NOT NULL REFERENCES emailfolders(id) ON DELETE CASCADE,
    staff_id       bigint NOT NULL,
    permission     integer NOT NULL DEFAULT 1
);
CREATE TABLE _email (
    id                  bigserial PRIMARY KEY,
    emailfolder_id      bigint,
    base_id             bigint NOT NULL DEFAULT 0,
    baseemailifolder_id bigint NOT NULL DEFAULT 0,
    sender              text NOT NULL DEFAULT '',
    recipients          text NOT NULL DEFAULT '',
    subject             text NOT NULL DEFAULT '',
    body                text NOT NULL DEFAULT '',
    body_html           text NOT NULL DEFAULT '',
    date_sent           timestamp NOT NULL DEFAULT now(),
    email_read          integer NOT NULL DEFAULT 0,
    internal_flag       boolean NOT NULL DEFAULT true,
    _type               varchar(20) NOT NULL DEFAULT 'EMAIL'
);
CREATE TABLE _email_attachment (
    id       bigserial PRIMARY KEY,
    email_id bigint NOT NULL REFERENCES _email(id) ON DELETE CASCADE,
    filename text NOT NULL,
    name     text NOT NULL
);
CREATE TABLE staff_props (
    owner_staff_id                    bigint PRIMARY KEY,
    email_treelist_state_archive_prop text NOT NULL DEFAULT '',
    email_treelist_state_online_prop  text NOT NULL DEFAULT ''
);
CREATE TABLE translog (
    id        bigserial PRIMARY KEY,
    created   timestamp NOT NULL DEFAULT now(),
    staff_id  bigint,
    text      text NOT NULL DEFAULT '',
    record_id bigint,
    kind      integer NOT NULL DEFAULT 0
);

-- clinical notes and documents: the visual-note templates (frmVisNoteSelect: a name and a
-- picture each) and the system parameters it reads the notes' background picture from (all users: user_id null).
CREATE TABLE sys_visnote (
    id   bigserial PRIMARY KEY,
    name varchar(200) NOT NULL DEFAULT '',
    blob bytea
);
CREATE TABLE syspars (
    id          bigserial PRIMARY KEY,
    user_id     bigint,
    type        varchar(50) NOT NULL,
    string_data text,
    blob_data   bytea
);
-- The clinical notes (ucClinicalPatient, ucClinicalCase): a patient's cases with their type, practitioner, dates,
-- outcome and notes; lock_on is when a case is locked against changes (by locked_by), except in the appointment
-- app_id; cn_casesh holds who has a case open.
CREATE TABLE cn_casetype (
    id                 bigserial PRIMARY KEY,
    name               varchar(100) NOT NULL DEFAULT '',
    default_other      varchar(200),
    default_other_mins integer,
    extra_text1        varchar(200),
    extra_text2        varchar(200),
    extra_text3        varchar(200)
);
CREATE TABLE cn_outcome (
    id   bigserial PRIMARY KEY,
    name varchar(100) NOT NULL DEFAULT ''
);
CREATE TABLE cn_case (
    id            bigserial PRIMARY KEY,
    uuid          uuid NOT NULL DEFAULT gen_random_uuid(),
    per_id        bigint NOT NULL REFERENCES per(id),
    case_type_id  bigint REFERENCES cn_casetype(id),
    staff_id      bigint REFERENCES staff(id),
    outcome_id    bigint REFERENCES cn_outcome(id),
    app_id        bigint,
    case_ref      varchar(50) NOT NULL DEFAULT '',
    case_consec   integer NOT NULL DEFAULT 1,
    start_date    timestamp NOT NULL DEFAULT now(),
    finish_date   timestamp,
    schedule_date timestamp,
    notes         text NOT NULL DEFAULT '',
    lock_on       timestamp,
    locked_by     varchar(100)
);
CREATE TABLE cn_casesh (
    pk_id      bigserial PRIMARY KEY,
    case_id    bigint REFERENCES cn_case(id),
    login_name varchar(100) NOT NULL DEFAULT '',
    arrival    timestamp,
    reason     varchar(200) NOT NULL DEFAULT '',
    comments   text NOT NULL DEFAULT ''
);
-- A person's documents and files (ucDocsAndFiles, the patient editor's Documents page): a stored file
-- (data, gzip-compressed; size is the file's own) or a shortcut to one (link), who added and changed it and when.
CREATE TABLE doc (
    id         bigserial PRIMARY KEY,
    per_id     bigint NOT NULL REFERENCES per(id),
    name       varchar(255) NOT NULL DEFAULT '',
    filetype   varchar(50) NOT NULL DEFAULT '',
    size       bigint NOT NULL DEFAULT 0,
    data       bytea,
    link       text,
    created_on timestamp NOT NULL DEFAULT now(),
    created_by varchar(100) NOT NULL DEFAULT '',
    updated_on timestamp NOT NULL DEFAULT now(),
    updated_by varchar(100) NOT NULL DEFAULT ''
);
-- Screen layouts (cLayoutHelper; the form designer frmFormDesign): the layout (XML) stored under a section name,
-- and its backups (backup_name: when it was taken; '' for the layout in use).
CREATE TABLE layout (
    id          bigserial PRIMARY KEY,
    section     varchar(100) NOT NULL,
    backup_name varchar(50) NOT NULL DEFAULT '',
    layout      text NOT NULL,
    stamp       timestamp NOT NULL DEFAULT now()
);

-- Grid frames: the items list (ucGridItems, record type Item: the item editor opens its rows) names
-- the items (table item) by its columns: description, practitioner (the owner), quantity (in stock), price, tax.
CREATE VIEW invoice_items AS SELECT i.id, i.description, s.username AS doctor_mnemonic, i.stock AS quantity,
    i.unitcost AS price, i.taxpercent > 0 AS taxable
    FROM item i LEFT JOIN staff s ON s.id = i.owner_staff_id;
-- The appointments list (ucGridApps): one row an appointment, Unique_ID its id, with the names of its patient,
-- staff member (user), room, type and status.
CREATE VIEW apps_list AS SELECT a.id AS "Unique_ID", a.clinic_id, a.start, a.finish,
    (SELECT trim(p.firstname || ' ' || p.lastname) FROM per p WHERE p.id = a.per_id) AS patient,
    (SELECT s.name FROM staff s WHERE s.id = a.staff_id) AS "user",
    (SELECT r.name FROM room r WHERE r.id = a.room_id) AS room,
    (SELECT t.name FROM apptype t WHERE t.id = a.apptype_id) AS type,
    (SELECT st.name FROM appstatus st WHERE st.id = a.appstatus_id) AS status,
    a.description, a.notes
    FROM appointment a;
-- The invoices list (ucGridInvoices): whether an invoice's PAR is printed, and when; one row an invoice with its
-- patient's names and code, the billed total and the balance due.
ALTER TABLE invoice ADD COLUMN par_printed boolean NOT NULL DEFAULT false, ADD COLUMN par_date timestamp;
CREATE VIEW invoices_list AS SELECT i.id AS invoice_id, i.clinic_id, i.per_id, i.number AS invoice_number,
    i.date AS invoice_date, p.code AS patient_id, p.lastname AS last_name, p.firstname AS first_name,
    trim(p.firstname || ' ' || p.lastname) AS name, i.total AS gross_total, i.balance AS amount_due,
    i.par_printed, i.par_date
    FROM invoice i LEFT JOIN per p ON p.id = i.per_id WHERE NOT i.deleted;
-- The quotes list (ucGridQuotes) on the records' table quote: the quote's number, whether and when it was
-- printed, whether it is approved or logged, quoteid (the name its statements use for id) and timenow(), which
-- they call for the time now.
ALTER TABLE quote ADD COLUMN quote_number varchar(30) NOT NULL DEFAULT '', ADD COLUMN isprinted boolean NOT NULL DEFAULT false,
    ADD COLUMN date_printed timestamp, ADD COLUMN isapproved boolean NOT NULL DEFAULT false,
    ADD COLUMN xpdent_quote_logged boolean NOT NULL DEFAULT false, ADD COLUMN quoteid bigint GENERATED ALWAYS AS (id) STORED;
CREATE FUNCTION timenow() RETURNS timestamp AS 'SELECT now()::timestamp' LANGUAGE sql;
CREATE VIEW v_quotes AS SELECT q.id, p.clinic_id, q.quote_number, trim(p.firstname || ' ' || p.lastname) AS patient_name,
    q.total, q.status, q.isprinted, q.date_printed, q.isapproved, q.per_id
    FROM quote q LEFT JOIN per p ON p.id = q.per_id WHERE NOT q.deleted;
-- The payments list (ucGridPayments): one row a payment, Unique_ID and Ex_Tx_ID its id, System_Generated the
-- payer's code (the list of one patient's payments), Ca_Category its kind.
CREATE VIEW payments_list AS SELECT p.id AS unique_id, p.clinic_id, p.date, p.amount, p.method, p.reference,
    (SELECT trim(r.firstname || ' ' || r.lastname) FROM per r WHERE r.id = p.per_id) AS payer,
    (SELECT r.code FROM per r WHERE r.id = p.per_id) AS system_generated,
    p.id AS ex_tx_id, 'PAYMENT'::text AS ca_category, p.notes, p.per_id
    FROM payment p WHERE NOT p.deleted;

-- diary recalls: when a patient is to be asked back (frmRecallEditor, from the diary's
-- appointment menu).
CREATE TABLE recall (
    recall_id     bigserial PRIMARY KEY,
    per_id        bigint REFERENCES per(id),
    apptype_id    bigint REFERENCES apptype(id),
    staff_id      bigint REFERENCES staff(id),
    recall_date   timestamp,
    duration_mins integer,
    note          text,
    reminder_sent timestamp,
    modified      timestamp NOT NULL DEFAULT now(),
    created       timestamp NOT NULL DEFAULT now()
);

-- The recalls panel (ObvaNex.ucRecalls) names the recalls, staff and appointment types so; a recall
-- belongs to no one clinic (clinic 0: every clinic's).
CREATE VIEW table_recalls AS SELECT recall_id AS id, per_id, apptype_id, staff_id, recall_date, duration_mins AS duration,
    note AS notes, reminder_sent, 0::bigint AS clinic_id, created FROM recall;
CREATE VIEW table_staff AS SELECT id AS staff_id, username AS staffcode, name, clinic_id FROM staff;
CREATE VIEW table_apptypes AS SELECT id AS apptype_id, name AS apptype, length FROM apptype;
-- The dental chart the panel draws on a card with a tooth: a tooth's picture and stage of treatment
-- (SOP), its annotations, the stages in order, the stage wanted, and the patients' clinical pictures.
CREATE TABLE table_sop (
    sop_id    bigserial PRIMARY KEY,
    sop_order integer NOT NULL,
    name      varchar(100) NOT NULL DEFAULT ''
);
CREATE TABLE table_carious (
    id     bigserial PRIMARY KEY,
    per_id bigint REFERENCES per(id),
    tooth  integer NOT NULL,
    sop_id bigint,
    img    bytea
);
CREATE TABLE table_caratt (
    id         bigserial PRIMARY KEY,
    carious_id bigint NOT NULL REFERENCES table_carious(id),
    annotation text NOT NULL DEFAULT ''
);
CREATE TABLE table_depdef (
    id      bigserial PRIMARY KEY,
    deptype varchar(20) NOT NULL,
    sop_id  bigint REFERENCES table_sop(sop_id)
);
CREATE TABLE table_patient_att (
    att_id        bigserial PRIMARY KEY,
    per_id        bigint REFERENCES per(id),
    reftable_code varchar(20) NOT NULL
);

-- diary waiting list: an entry waiting for an appointment (frmWaitingListEditor, CDBN.cAppwait): the
-- type wanted, its priority, the person, the rooms (names, comma separated; empty is any) and the practitioners
-- (appwait_staff; none is any).
CREATE TABLE appwait (
    id         bigserial PRIMARY KEY,
    clinic_id  bigint REFERENCES clinic(id),
    per_id     bigint REFERENCES per(id),
    apptype_id bigint NOT NULL REFERENCES apptype(id),
    systype    varchar(100) NOT NULL DEFAULT '',
    priority   bigint,
    notes      text NOT NULL DEFAULT '',
    rooms      varchar(500) NOT NULL DEFAULT '',
    duration   integer NOT NULL DEFAULT 0,
    created    timestamp NOT NULL DEFAULT now()
);
CREATE TABLE appwait_staff (
    appwait_id bigint NOT NULL REFERENCES appwait(id) ON DELETE CASCADE,
    staff_id   bigint NOT NULL REFERENCES staff(id),
    PRIMARY KEY (appwait_id, staff_id)
);

-- diary waiting list, the list's names: ObvaNex.ucWaitingList reads the entries (appwait) as waitinglists: the
-- type's name and colour, the person, the first practitioner (who_book, staff_id; none is any) and the first room named,
-- the second person's surname (no entry has a second person: surname_2 is for the list's query as given); with people, entity (persons who are no patients) and relationship notes and pictures, which are not kept here.
CREATE VIEW waitinglists AS SELECT id, (SELECT name FROM apptype t WHERE t.id = apptype_id) AS detail, notes, duration,
    (SELECT colour FROM apptype t WHERE t.id = apptype_id) AS color, 0 AS list, per_id AS person_id, NULL::bigint AS person_id_2,
    (SELECT min(staff_id) FROM appwait_staff s WHERE s.appwait_id = appwait.id) AS who_book,
    (SELECT min(staff_id) FROM appwait_staff s WHERE s.appwait_id = appwait.id) AS staff_id,
    (SELECT min(r.id) FROM room r WHERE r.name = split_part(rooms, ',', 1)) AS room_id, created, NULL::varchar(500) AS picture_path,
    NULL::varchar(50) AS surname_2
    FROM appwait;
CREATE VIEW people AS SELECT id FROM per;
CREATE VIEW entity AS SELECT id, trim(firstname || ' ' || lastname) AS name FROM per WHERE kind <> 'P';
CREATE VIEW notes AS SELECT NULL::bigint AS per_id, NULL::varchar(100) AS name, NULL::text AS note_1 WHERE false;
CREATE VIEW repos_mt_path AS SELECT NULL::varchar(500) AS full_path_l, NULL::boolean AS row_view, NULL::bigint AS row_id WHERE false;
CREATE VIEW file_details AS SELECT NULL::bigint AS row_id, NULL::varchar(500) AS row_name_l WHERE false;

-- diary block copy results: the names the results panel (ucBlockApptCopyResults) reads the
-- copied appointments by: views over appointment, apptype and staff. Staff have no state here.
CREATE VIEW diary AS SELECT id AS appid, start AS appstart, coalesce(apptype_id, 0) AS appaptid, staff_id AS appstaffid,
    appstatus_id AS appstatusid, 0::smallint AS appinfbar FROM appointment;
-- Type 0 is an appointment's with no type, so that it is listed too.
CREATE VIEW appointmenttype AS SELECT id AS aptid, name AS aptname, length AS aptlen FROM apptype
    UNION ALL SELECT 0, '', 30;
CREATE VIEW staff_occurrence AS SELECT id AS stfocc_id, name AS stfocc_name, id AS stfocc_stfid FROM staff;
CREATE VIEW staff_table AS SELECT id AS stfid, NULL::bigint AS stfstaid FROM staff;
CREATE VIEW state AS SELECT NULL::bigint AS stateid, NULL::varchar(100) AS statename WHERE false;

-- settings, tools and administration: the admin forms that ucAdminFormAdapter lists (group 3:
-- the system's, shown by View > Program Settings and the "sys_options" screen; group 2: a contact's), each
-- the rows of its table (ucClinicalForm); installed forms have frm_installed = -1.
CREATE TABLE tblForms (
    frm_id         serial PRIMARY KEY,
    frm_group      integer NOT NULL,
    frm_installed  integer NOT NULL DEFAULT -1,
    frm_desc_admin varchar(100) NOT NULL,
    frm_table      varchar(100) NOT NULL,
    frm_edit       boolean NOT NULL DEFAULT true
);
INSERT INTO tblForms (frm_group, frm_desc_admin, frm_table) VALUES (3, 'System Options', 'options');

CREATE SCHEMA ClinicalForms;
CREATE FUNCTION ClinicalForms.sp_AdminForms_GetForms(per_id bigint)
    RETURNS TABLE (frm_id integer, frm_desc_admin varchar, frm_table varchar, frm_edit boolean, ch_pk bigint, "PerDesc" text)
    LANGUAGE sql STABLE
    AS $$ SELECT f.frm_id, f.frm_desc_admin, f.frm_table, f.frm_edit, NULL::bigint,
                 coalesce((SELECT p.firstname || ' ' || p.lastname FROM per p WHERE p.id = per_id), '')
            FROM tblForms f
           WHERE f.frm_installed = -1 AND f.frm_group = CASE WHEN per_id > 0 THEN 2 ELSE 3 END
           ORDER BY f.frm_id $$;

-- Empties a form's table (ucAdminFormAdapter's Delete form).
CREATE FUNCTION sp_ClinicalForm_ClearData(table_name text) RETURNS void
    LANGUAGE plpgsql
    AS $$ BEGIN EXECUTE format('DELETE FROM %I', table_name); END $$;

-- The program's own settings, by computer (MachineID 0: every computer's), and the audit configuration that
-- frmAuditSettings (Tools > Audit Trail) writes: one config_trans row a table audited, audit_<table>.
CREATE TABLE Settings (
    Setting   varchar(100) NOT NULL,
    MachineID integer NOT NULL DEFAULT 0,
    TextValue text,
    PRIMARY KEY (Setting, MachineID)
);
INSERT INTO Settings (Setting) VALUES ('AuditTables');

CREATE TABLE config_trans (
    TableName  varchar(100) PRIMARY KEY,
    StateTable varchar(100) NOT NULL
);

-- Access codes (frmAccessCodeGen, Tools > Access Codes): a patient's customer reference, the person as that
-- screen reads it, and a new access code made from the patient's number and name.
ALTER TABLE per ADD COLUMN ref_customer varchar(10) NOT NULL DEFAULT '';
CREATE VIEW tblPerson AS SELECT id AS per_id, lastname AS per_sname, title AS per_salutation, ref_customer AS per_ref_customer FROM per;
CREATE VIEW person_view AS SELECT id, knownas, dob AS dateofbirth, trim(code || ' ' || firstname || ' ' || lastname) AS numbername FROM per;
CREATE FUNCTION sp_Access_CreatePatientCode(numbername text) RETURNS text
    LANGUAGE sql VOLATILE
    AS $$ SELECT upper(substr(md5(numbername || clock_timestamp()::text || random()::text), 1, 8)) $$;

-- Access groups (View > Access Groups, ucAccessManagerUI through cAccessManager): a staff member's group, and
-- the group's rights (systabs): one row a resource, for a screen (lookupframetype, eFrameType), an editor
-- (lookupeditortype, eEditorType) or another right (lookupexaccess, eExAccess); resource is the access level
-- (eAccessLevel) of a screen or editor, active whether another right is given. clinic_id 0 holds the defaults.
CREATE TABLE access_group (
    id   bigserial PRIMARY KEY,
    name varchar(100) NOT NULL UNIQUE
);
ALTER TABLE staff ADD COLUMN access_group_id bigint REFERENCES access_group(id) ON DELETE SET NULL;
CREATE TABLE systabs (
    id                bigserial PRIMARY KEY,
    group_id          bigint NOT NULL REFERENCES access_group(id) ON DELETE CASCADE,
    clinic_id         bigint NOT NULL DEFAULT 0,
    lookupresource    integer,
    lookupframetype   integer,
    lookupeditortype  integer,
    lookupexaccess    integer,
    lookupexstaff     integer,
    lookupexfinance   integer,
    lookupexpei       integer,
    resource          integer NOT NULL DEFAULT 0,
    active            boolean NOT NULL DEFAULT false,
    distinct_resource boolean NOT NULL DEFAULT false,
    this_row_disabled boolean NOT NULL DEFAULT false,
    clinic_stored     boolean NOT NULL DEFAULT false
);

-- Scripts (Tools > Script Editor, frmScriptEditor): a staff member's user level (group_level, 999 the
-- supervisor's, who may edit scripts) and the supervisor's data2 ("Disable_Scripts"), read as the table users;
-- user_scripts holds a script a class and event.
ALTER TABLE staff ADD COLUMN group_level integer NOT NULL DEFAULT 0, ADD COLUMN data2 text NOT NULL DEFAULT '';
CREATE VIEW users AS SELECT id, username, name, group_level, data2 FROM staff;
CREATE TABLE user_scripts (
    row_num       bigserial PRIMARY KEY,
    class_name    varchar(100) NOT NULL,
    event_name    varchar(100) NOT NULL DEFAULT '',
    script_module varchar(100) NOT NULL DEFAULT '',
    data_val      integer NOT NULL DEFAULT 0,
    data_desc     text NOT NULL DEFAULT ''
);
-- The database folders that the ElevateDB database manager (frmEDBManagerFS) lists and adds to.
CREATE TABLE databasefolders (
    dbindex integer PRIMARY KEY,
    path    text NOT NULL
);

-- card terminals: Worldpay
-- The Worldpay terminal's log (frmWorldpayTerminal, cWorldpay): a person's previous cards are read from it.
CREATE TABLE pyworldpay_logs (
    pwld_id                    bigserial PRIMARY KEY,
    user_id                    bigint,
    per_id                     bigint,
    paylog_id                  bigint,
    pwld_cardholder            text NOT NULL DEFAULT '',
    pwld_address1              text NOT NULL DEFAULT '',
    pwld_address2              text NOT NULL DEFAULT '',
    pwld_address3              text NOT NULL DEFAULT '',
    pwld_towncity              text NOT NULL DEFAULT '',
    pwld_county                text NOT NULL DEFAULT '',
    pwld_postcode              text NOT NULL DEFAULT '',
    pwld_countrycode           text NOT NULL DEFAULT '',
    pwld_cardnum               text NOT NULL DEFAULT '',
    pwld_cardstartdate         text NOT NULL DEFAULT '',
    pwld_cardexpirydate        text NOT NULL DEFAULT '',
    pwld_issuenum              integer NOT NULL DEFAULT -1,
    pwld_cvc                   text NOT NULL DEFAULT '',
    pwld_cardtype              text NOT NULL DEFAULT '',
    pwld_transaction_amount    numeric(12,2) NOT NULL DEFAULT 0,
    pwld_transaction_type      text NOT NULL DEFAULT '',
    pwld_ignore_dupes          boolean NOT NULL DEFAULT false,
    pwld_ignore_avs            boolean NOT NULL DEFAULT false,
    pwld_paylog_amount_before  numeric(12,2),
    pwld_paylog_amount_after   numeric(12,2),
    pwld_paylog_reused         boolean NOT NULL DEFAULT false,
    label_id                   bigint,
    paylog_entry_type          text NOT NULL DEFAULT '',
    paylog_reused              boolean NOT NULL DEFAULT false,
    paylog_payment_method      text NOT NULL DEFAULT '',
    paylog_comment             text NOT NULL DEFAULT '',
    paylog_label               text NOT NULL DEFAULT '',
    clinic_id                  bigint,
    paylog_datestart           date,
    paylog_datefinish          date,
    paylog_departed_datefinish date,
    paylog_dataset             text NOT NULL DEFAULT '',
    paylog_ctrl                text NOT NULL DEFAULT '',
    paylog_uniqueid            text NOT NULL DEFAULT '',
    paylog_knockup_ids         text NOT NULL DEFAULT '',
    paylog_knockup_sales       boolean NOT NULL DEFAULT false,
    paylog_ref                 text NOT NULL DEFAULT '',
    paylog_amount              numeric(12,2) NOT NULL DEFAULT 0,
    paylog_result_code         integer NOT NULL DEFAULT 0,
    paylog_result_msg          text NOT NULL DEFAULT '',
    paylog_session_id          text NOT NULL DEFAULT '',
    machine_description        text NOT NULL DEFAULT '',
    paylog_ip_address          text NOT NULL DEFAULT '',
    paylog_card_uniqueid       text NOT NULL DEFAULT '',
    isprn_id                   bigint,
    paylog_cancelled           boolean NOT NULL DEFAULT false,
    paylog_cancel_user_id      bigint,
    paylog_cancel_when         timestamp,
    pwld_message               text NOT NULL DEFAULT '',
    pwld_eci                   text NOT NULL DEFAULT '',
    pwld_cvv_result            text NOT NULL DEFAULT '',
    pwld_avs_result            text NOT NULL DEFAULT '',
    pwld_order_code            text NOT NULL DEFAULT '',
    pwld_refusal_code          integer NOT NULL DEFAULT 0,
    pwld_refusal_reason        text NOT NULL DEFAULT '',
    pwld_dok                   timestamp NOT NULL DEFAULT now()
);
-- The card log (paylog) under the names the Worldpay screen reads: pypaylog/pylog by paylog_id, pytran its pre-auths.
CREATE VIEW pypaylog AS SELECT id AS paylog_id, per_id, pay_id, amount AS paylog_amount, created AS paylog_when_complete FROM paylog;
CREATE VIEW pylog AS SELECT * FROM pypaylog;
CREATE VIEW pytran AS SELECT p.id AS tran_id, p.per_id, p.amount AS tran_agreedamount, p.created AS tran_create_dateandtime,
    p.created + interval '7 days' AS tran_effectuntil_datetime, p.removed::int AS tran_cancelled, 'PREAUTH'::text AS tran_type,
    (EXISTS (SELECT 1 FROM paylog c WHERE c.ref_paylog_id = p.id AND c.success))::int AS tran_iscollected
    FROM paylog p WHERE p.trans_type = 'PreAuth' AND p.provider = 'Worldpay';

-- email: the e-mail editor's templates (ucEmailEditor, MsgParser, cMailMessage), one a title and kind of message (eMsgSrcType).
CREATE TABLE emessage_template (
    memotitle   varchar(100) NOT NULL,
    msg_type    integer NOT NULL,
    subject     text NOT NULL DEFAULT '',
    memomessage text NOT NULL DEFAULT '',
    PRIMARY KEY (memotitle, msg_type)
);

-- Grid frames: credit notes, listed by Finances > Credit Notes (ucGridCreditNotes).
CREATE TABLE credit (
    id         bigserial PRIMARY KEY,
    per_id     bigint REFERENCES per(id),
    clinic_id  bigint REFERENCES clinic(id),
    number     varchar(30) NOT NULL DEFAULT '',
    date       date NOT NULL DEFAULT current_date,
    total      numeric(12,2) NOT NULL DEFAULT 0,
    notes      text NOT NULL DEFAULT ''
);

-- Records and editors: staff: a staff member's person is a row of per of kind S, which the
-- staff editor (frmEditorStaff) writes with the staff row; its category, job title and portrait (the
-- index of an image of staff_portrait). A staff member who is no practitioner may have no log-on name.
CREATE TABLE staff_cat (
    id    bigserial PRIMARY KEY,
    name  varchar(100) NOT NULL
);
CREATE TABLE staff_portrait (
    id    bigserial PRIMARY KEY,
    image bytea NOT NULL
);
ALTER TABLE per ADD COLUMN company varchar(100) NOT NULL DEFAULT '', ADD COLUMN is_practitioner boolean NOT NULL DEFAULT false,
    ADD COLUMN online_booking boolean, ADD COLUMN pref_app_length integer, ADD COLUMN diary_interval integer;
ALTER TABLE staff ALTER COLUMN username DROP NOT NULL, ADD COLUMN per_id bigint REFERENCES per(id) ON DELETE SET NULL, ADD COLUMN staffcat_id bigint REFERENCES staff_cat(id),
    ADD COLUMN job_title varchar(100) NOT NULL DEFAULT '', ADD COLUMN portrait integer, ADD COLUMN archive boolean NOT NULL DEFAULT false;
-- A staff row added without its person (the first log-on's, other screens') gets one, so the staff
-- editor shows its names; a name alone stands as the surname.
CREATE FUNCTION staff_person() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    IF NEW.per_id IS NULL THEN
        INSERT INTO per (kind, clinic_id, firstname, lastname)
            VALUES ('S', NEW.clinic_id, NEW.firstname, COALESCE(NULLIF(NEW.lastname, ''), NEW.name)) RETURNING id INTO NEW.per_id;
    END IF;
    RETURN NEW;
END $$;
CREATE TRIGGER staff_person BEFORE INSERT ON staff FOR EACH ROW EXECUTE FUNCTION staff_person();
-- email: the templates of frmEmailTemplates (cEmailtemp; body in RTF) and their attached files (cEmailtempatt, gzip data by LannoTec.cZip).
CREATE TABLE emailtemp (
    id      bigserial PRIMARY KEY,
    name    varchar(100) NOT NULL,
    subject text NOT NULL DEFAULT '',
    body    text NOT NULL DEFAULT ''
);
CREATE TABLE emailtempatt (
    id           bigserial PRIMARY KEY,
    emailtemp_id bigint NOT NULL REFERENCES emailtemp(id) ON DELETE CASCADE,
    idx          integer NOT NULL DEFAULT 0,
    filename     varchar(260) NOT NULL DEFAULT '',
    data         bytea,
    size         bigint,
    size_c       bigint
);

-- Records and editors: the company mini editor. Its contact name, mobile, work telephone and
-- occupation; the view its duplicate-name check reads; fcompany: a company's row (centre 2600: its
-- primary contact, coyempid) and its employees' links (centre 2604: companyid, personid).
ALTER TABLE company ADD COLUMN tel2 varchar(50) NOT NULL DEFAULT '', ADD COLUMN freetext1 varchar(200) NOT NULL DEFAULT '',
    ADD COLUMN freetext3 varchar(200) NOT NULL DEFAULT '', ADD COLUMN freetext5 varchar(200) NOT NULL DEFAULT '';
CREATE VIEW vcompanies AS SELECT id AS oricoyid, name AS oricoyname FROM company WHERE NOT deleted;
CREATE TABLE fcompany (
    centreid  integer NOT NULL,
    coyid     bigint REFERENCES company(id) ON DELETE CASCADE,
    coyempid  varchar(20) NOT NULL DEFAULT '',
    companyid bigint REFERENCES company(id) ON DELETE CASCADE,
    personid  bigint REFERENCES per(id) ON DELETE CASCADE
);

-- Grid frames: the search panel's names (ucSearchPanel): the patients' columns it lists, and a person's
-- e-mail address.
CREATE OR REPLACE VIEW patients AS SELECT per.*, id AS per_id, lastname AS last_name, firstname AS first_name,
    concat_ws(' ', NULLIF(firstname, ''), NULLIF(lastname, '')) AS display_name, email AS email_address FROM per WHERE kind = 'P';
CREATE FUNCTION pso_get_primary_email(bigint) RETURNS text AS $$ SELECT email FROM per WHERE id = $1 $$ LANGUAGE sql;
-- integrations: the Google event an appointment was sent as, and when it last changed (frmCalendarGoogleSync).
ALTER TABLE appointment ADD COLUMN google_entry_id varchar(1024) NOT NULL DEFAULT '', ADD COLUMN updatedon timestamp NOT NULL DEFAULT now();

-- Records and editors: the contact editor. Its info panels count a person's open invoices and
-- charges in the ledger ("Acc_Ledger": type I an invoice, C a charge; open: not fully paid, not invoiced)
-- and quotes by status ("Quotes": 0 pending, 1 invoiced; Void a deleted one) under the names its SQL uses.
CREATE VIEW "Acc_Ledger" AS
    SELECT id, 'I'::char(1) AS type, per_id AS perid, total AS totnet, paid <> total AS isopen FROM invoice WHERE NOT deleted
    UNION ALL SELECT id, 'C'::char(1), per_id, net, inv_id IS NULL FROM charge;
CREATE VIEW "Quotes" AS SELECT id AS "ID", per_id AS perid, date_time::date AS "QuoteDate", total AS "ExclusiveTotTax",
    quote_number AS "RefNo", CASE status WHEN 'F' THEN 1 ELSE 0 END AS "Status", CASE status WHEN 'F' THEN 1 ELSE 0 END AS status,
    deleted::int AS "Void", deleted::int AS void, 0 AS "inAccount", 0 AS inaccount FROM quote;

-- email: the e-doc service's mail jobs that the e-mail outbox (frmEmailOutboxMonitor, EDS.GetEmailJobOutbox)
-- lists: locked 0 waiting, 1 being sent by the computer auhostname, 2 not sent (lasterror). Retry All runs the named query
-- EDS_EmailJobOutbox_RetryAll, which sets every job waiting again and gives the jobs.
CREATE TABLE eds_emailjoboutbox (
    emailjobid bigserial PRIMARY KEY,
    createdon  timestamp NOT NULL DEFAULT localtimestamp,
    mailfrom   varchar(200) NOT NULL DEFAULT '',
    mailto     varchar(200) NOT NULL DEFAULT '',
    subject    varchar(500) NOT NULL DEFAULT '',
    body       text NOT NULL DEFAULT '',
    auhostname varchar(100),
    locked     bigint NOT NULL DEFAULT 0,
    lasterror  text
);
CREATE FUNCTION EDS_EmailJobOutbox_RetryAll() RETURNS SETOF eds_emailjoboutbox
    LANGUAGE sql
    AS $$ UPDATE eds_emailjoboutbox SET locked = 0, auhostname = NULL, lasterror = NULL RETURNING * $$;

-- claim rules: the Patient Care Centre rules (CO_DB.cPcrule; the rule editor frmPCRuleEditor).
-- pr_parameter holds the rule's settings, one "field=value" a line; pr_parameter_binary how the patient
-- and the practitioner are contacted. A booking rule leaves its message to a patient in smshistory
-- (msg_status 'Outbox', msg_ref the log entry's name) and the message in translog (log_filename).
CREATE TABLE pcrule (
    id                  bigserial PRIMARY KEY,
    name                varchar(100) NOT NULL DEFAULT '',
    description         text NOT NULL DEFAULT '',
    rule_type           varchar(50) NOT NULL DEFAULT 'AppBooking',
    pr_parameter        text NOT NULL DEFAULT '',
    pr_parameter_binary bytea,
    staff_id            bigint REFERENCES staff(id),
    interval_type       integer NOT NULL DEFAULT 0,
    run_interval        integer NOT NULL DEFAULT 1,
    run_time            timestamp NOT NULL DEFAULT current_date + time '09:00',
    next_run            timestamp,
    auto_run_type       integer NOT NULL DEFAULT 1,
    only_days           integer NOT NULL DEFAULT 0,
    computer            varchar(100) NOT NULL DEFAULT ''
);
ALTER TABLE translog ADD COLUMN log_filename varchar(200) NOT NULL DEFAULT '';

-- dashboard: the stored dashboards (cDashbrd: the default one's layout XML), their image items
-- and grid layouts (ucDashboard), the pictures they name (InImages.cInImages), and the views the widget's
-- data sources read (dbo.v<name>) for the clinic's staff, clinics and patients.
CREATE TABLE dashbrd (
    id         bigserial PRIMARY KEY,
    name       varchar(100) NOT NULL DEFAULT '',
    is_default boolean NOT NULL DEFAULT false,
    xml        text NOT NULL DEFAULT ''
);
CREATE TABLE image (
    id   bigserial PRIMARY KEY,
    data bytea NOT NULL
);
CREATE TABLE dashbrd_image (
    id         bigserial PRIMARY KEY,
    dashbrd_id bigint NOT NULL REFERENCES dashbrd(id) ON DELETE CASCADE,
    itemname   varchar(100) NOT NULL,
    image_id   bigint NOT NULL DEFAULT 0,
    width      integer NOT NULL DEFAULT 0,
    height     integer NOT NULL DEFAULT 0,
    depth      integer NOT NULL DEFAULT 0
);
CREATE TABLE m_dashbrd_gridoptions (
    id         bigserial PRIMARY KEY,
    dashbrd_id bigint NOT NULL REFERENCES dashbrd(id) ON DELETE CASCADE,
    gridname   varchar(100) NOT NULL,
    layout     text NOT NULL DEFAULT ''
);
CREATE SCHEMA dbo;
CREATE VIEW dbo.vprovider AS SELECT id, name, clinic_id FROM staff;
CREATE VIEW dbo.vcenter AS SELECT id, name FROM clinic;
CREATE VIEW dbo.vpatient AS SELECT id, firstname, lastname, clinic_id FROM per WHERE kind = 'P';
-- Records and editors: contact a patient. The letters frmContactPatient offers are the
-- stored reports filed under the category Letters.
CREATE VIEW LetterTemplates AS SELECT report_name, report_id FROM tblReports WHERE category = 'Letters';

-- finance: associate fee rules (frmAFCalculator, record cAfrule). A rule pays each practitioner a fixed
-- amount (calc_on_revenue true) or a percentage of the revenue of the items it covers, on invoices raised
-- (pmt_or_invoice 'INV') or payments received ('PMT'); its items and staff, when not all, are listed below.
CREATE TABLE afrule (
    id                  bigserial PRIMARY KEY,
    name                varchar(100) NOT NULL DEFAULT '',
    calc_on_revenue     boolean NOT NULL DEFAULT true,
    af_percent          numeric(7,3) NOT NULL DEFAULT 0,
    af_fixedamt         numeric(12,2) NOT NULL DEFAULT 0,
    all_item_categories boolean NOT NULL DEFAULT true,
    all_staff           boolean NOT NULL DEFAULT true,
    disabled            boolean NOT NULL DEFAULT false,
    notes               text NOT NULL DEFAULT '',
    pmt_or_invoice      varchar(3) NOT NULL DEFAULT 'PMT',
    process_credits     boolean NOT NULL DEFAULT false
);
CREATE TABLE afrule_categories (
    afrule_id bigint NOT NULL REFERENCES afrule(id) ON DELETE CASCADE,
    itm_id    bigint NOT NULL REFERENCES item(id) ON DELETE CASCADE
);
CREATE TABLE afrule_staff (
    afrule_id   bigint NOT NULL REFERENCES afrule(id) ON DELETE CASCADE,
    app_user_id bigint NOT NULL REFERENCES staff(id) ON DELETE CASCADE
);
-- The items under the old layer's name (cStockController's low stock query joins tblitems on item_id).
CREATE VIEW tblitems AS SELECT *, id AS item_id FROM item;
-- DOJO card terminal: what frmDOJOCardTerminal stamps on its paylog rows
-- (the button that took it, the payment method from the card type, notes).
ALTER TABLE paylog ADD COLUMN button_click varchar(20) NOT NULL DEFAULT '', ADD COLUMN pay_method_id bigint, ADD COLUMN pay_method_notes text NOT NULL DEFAULT '';
-- treatment-plan overlay: a patient's treatment plans (apps: planned appointments of a type, with
-- an appointment code) and their items, as ucTreatPlanOverlay lists and deletes them.
CREATE TABLE apps (
    id          bigserial PRIMARY KEY,
    patient_id  bigint REFERENCES per(id),
    staff_id    bigint REFERENCES staff(id),
    apptype_id  bigint REFERENCES apptype(id),
    description varchar(200) NOT NULL DEFAULT '',
    notes       text NOT NULL DEFAULT '',
    isinterval  boolean NOT NULL DEFAULT false,
    code        varchar(30) NOT NULL DEFAULT ''
);
CREATE TABLE treatment_plan_items (
    id                bigserial PRIMARY KEY,
    treatment_plan_id bigint NOT NULL REFERENCES apps(id),
    apptype_id        bigint REFERENCES apptype(id)
);
-- Records and editors: custom fields. The lists a custom field's drop-down can take its choices
-- from (frmCustomFieldEditor) are the custom lists.
CREATE VIEW Enum_Custom_List AS SELECT idu, listname FROM list_form;

-- e-docs: the e-docs manager's jobs (frmEDocsManager, EDS.async_GetDocs): a patient's documents sent through
-- the e-doc server, with the job's status as the server last gave it and its entry in the notification centre
-- (alertnid); eds_import holds the records a job's returned documents were imported into (the manager's Imported
-- Records menu, pEDS_Get_ImportedDataRecs). E-mailing a job (EDS_SendDocsToEmailThenMarkAsEmailed) queues a mail to
-- the patient in the e-doc service's mail outbox (eds_emailjoboutbox) and marks the job e-mailed.
CREATE TABLE eds_notificationcenter (
    id         serial PRIMARY KEY,
    message    text NOT NULL DEFAULT '',
    created_on timestamp NOT NULL DEFAULT now()
);
CREATE TABLE eds_job (
    docid       serial PRIMARY KEY,
    alertnid    integer,
    per_id      bigint NOT NULL REFERENCES per(id),
    jobname     varchar(200) NOT NULL DEFAULT '',
    description text NOT NULL DEFAULT '',
    status      varchar(30) NOT NULL DEFAULT 'PendingAwaitingEDocs',
    created_on  timestamp NOT NULL DEFAULT now(),
    emailed_on  timestamp
);
CREATE TABLE eds_import (
    id       bigserial PRIMARY KEY,
    docid    integer NOT NULL REFERENCES eds_job(docid) ON DELETE CASCADE,
    per_id   bigint NOT NULL REFERENCES per(id),
    cas_id   bigint,
    sess_id  bigint,
    rectype  varchar(50) NOT NULL DEFAULT '',
    linktext text NOT NULL DEFAULT ''
);
CREATE FUNCTION pEDS_Get_ImportedDataRecs(perid bigint, docid integer)
    RETURNS TABLE ("LinkText" text, "CasID" bigint, "SessID" bigint, "RecType" varchar)
    LANGUAGE sql AS $$ SELECT linktext, cas_id, sess_id, rectype FROM eds_import WHERE per_id = $1 AND docid = $2 ORDER BY id $$;
CREATE FUNCTION EDS_SendDocsToEmailThenMarkAsEmailed(autoid bigint, serviceid integer) RETURNS bigint
    LANGUAGE sql AS $$
    INSERT INTO eds_emailjoboutbox (mailto, subject, body)
        SELECT coalesce(pso_get_primary_email($1), ''), jobname, 'Your documents "' || jobname || '" are ready to complete.'
        FROM eds_job WHERE docid = $2 AND per_id = $1;
    UPDATE eds_job SET emailed_on = now() WHERE docid = $2 AND per_id = $1;
    SELECT count(*) FROM eds_job WHERE docid = $2 AND per_id = $1 $$;

-- consent
CREATE TABLE consent (
    id            bigserial PRIMARY KEY,
    name          varchar(100) NOT NULL DEFAULT '',
    pertype       integer NOT NULL DEFAULT 0,
    warninglevel  integer NOT NULL DEFAULT 0,
    notes         text NOT NULL DEFAULT '',
    duration_days integer,
    locked        boolean NOT NULL DEFAULT false
);

CREATE TABLE consent_apptype (
    consent_id bigint NOT NULL REFERENCES consent (id) ON DELETE CASCADE,
    apptype_id bigint NOT NULL REFERENCES apptype (id) ON DELETE CASCADE,
    PRIMARY KEY (consent_id, apptype_id)
);

-- refunds: a refund of a payment or a credit note (frmEditorRefund), and the part of the payment
-- or credit note that it gives back (alloc, stored and deleted with the refund). co_paylink is the card transactions
-- (paylog) as the refund editor names them: j_link_payref is the refund that refunded the transaction.
CREATE TABLE refund (
    id                  bigserial PRIMARY KEY,
    per_id              bigint REFERENCES per(id),
    clinic_id           bigint REFERENCES clinic(id),
    creditnote_id       bigint REFERENCES credit(id),
    amount              numeric(12,2) NOT NULL DEFAULT 0,
    paymethod           varchar(30),
    paymentlink_id      varchar(100),
    refund_num          varchar(50),
    is_refund_of_refund boolean NOT NULL DEFAULT false,
    alloc_status        smallint NOT NULL DEFAULT 0,
    print_num           integer NOT NULL DEFAULT 0,
    pay_date            timestamp NOT NULL DEFAULT now(),
    doc_type            varchar(20),
    trans_num           varchar(100),
    trans_type          integer NOT NULL DEFAULT 0,
    orig_refund_id      bigint,
    orig_trans_num      varchar(100)
);
CREATE TABLE alloc (
    id              bigserial PRIMARY KEY,
    refund_id       bigint REFERENCES refund(id) ON DELETE CASCADE,
    paylog_id       bigint,
    doc_type        varchar(20) NOT NULL DEFAULT '',
    per_id          bigint REFERENCES per(id),
    alloc_value     numeric(12,2) NOT NULL DEFAULT 0,
    alloc_date      timestamp,
    doc_date        timestamp,
    desc_date       timestamp,
    doc_num         varchar(50),
    descr           text,
    treatplan_id    integer NOT NULL DEFAULT 0,
    uninvoiced_only boolean NOT NULL DEFAULT false,
    alloc_status    smallint NOT NULL DEFAULT 0,
    creditnote_id   bigint REFERENCES credit(id),
    creditnote_ref  varchar(50)
);
ALTER TABLE paylog ADD COLUMN refund_id bigint;
CREATE VIEW co_paylink AS SELECT id, transaction_id AS j_link_transno, refund_id AS j_link_payref FROM paylog;

-- Records and editors: save documents to a person. frmSaveDocsToPer was written for another schema:
-- Persons and Cases are the people and their clinical-notes cases under that schema's names (ids it compares as
-- text: its queries join a person's number shown as text with the case's person), vwCase a case with its type, and
-- progressnotes a case's session notes (the SOAP note's date and its prescriptions), which no screen here writes.
CREATE VIEW persons AS SELECT id AS person_id, id::text AS per_patientid, code, firstname, lastname FROM per;
CREATE VIEW cases AS SELECT id AS case_id, per_id::text AS per_id, NULL::text AS per_careof, case_type_id, start_date FROM cn_case;
CREATE VIEW vwcase AS SELECT c.case_id, c.per_id, c.per_careof, NULL::bigint AS per_contactid_id,
    coalesce((SELECT name FROM cn_casetype t WHERE t.id = c.case_type_id), '') AS description, c.start_date FROM cases c;
CREATE TABLE progressnotes (
    progressnote_id bigserial PRIMARY KEY,
    case_id         bigint NOT NULL REFERENCES cn_case(id),
    datesoap        timestamp NOT NULL DEFAULT now(),
    prescriptions   text NOT NULL DEFAULT ''
);

-- The consent panel's names (ucConsentUI): the consents as templates (Clinic_Consent, a view over consent), the
-- consents people have given (ZClinic_Consent), the consent system's switch (option ConsentSystemEnabled, on
-- unless '0') and the person's quick note.
ALTER TABLE consent ADD COLUMN template text NOT NULL DEFAULT '',
    ADD COLUMN require_signature integer NOT NULL DEFAULT 0,
    ADD COLUMN per_age_category varchar(20) NOT NULL DEFAULT '',
    ADD COLUMN enter_id varchar(3) NOT NULL DEFAULT '',
    ADD COLUMN enter_date timestamp NOT NULL DEFAULT now();
CREATE VIEW clinic_consent AS SELECT id AS con_id, name AS con_description, template AS con_template,
    require_signature AS con_requiresignature, per_age_category AS con_peragecategory, enter_id AS enterid,
    enter_date AS enterdatetimea FROM consent;
CREATE TABLE zclinic_consent (
    id         bigserial PRIMARY KEY,
    con_id     bigint NOT NULL REFERENCES consent (id) ON DELETE CASCADE,
    per_id     bigint NOT NULL REFERENCES per (id) ON DELETE CASCADE,
    given_on   timestamp NOT NULL DEFAULT now(),
    enter_id   varchar(3) NOT NULL DEFAULT '',
    signature  bytea
);
CREATE VIEW clinic_defaults AS
    SELECT coalesce((SELECT value FROM options WHERE name = 'ConsentSystemEnabled'), '1') <> '0' AS consentsystemenabled;
ALTER TABLE per ADD COLUMN quicknote text NOT NULL DEFAULT '';
-- The age check of a new consent template is written in SQL Server's words: DateDiff(Year, PerDOB, GETDATE())
-- (year boundaries crossed); Year is read as a column, so person names the unit.
-- A credit note (frmEditorCredit) counts on the account by its total: negative, a credit, as the refund editor reads it.
CREATE OR REPLACE VIEW person AS SELECT p.id AS per_id, p.code AS permediid,
    coalesce((SELECT sum(total) FROM invoice WHERE per_id = p.id AND NOT deleted), 0)
    - coalesce((SELECT sum(amount) FROM payment WHERE per_id = p.id AND NOT deleted), 0)
    + coalesce((SELECT sum(total) FROM credit WHERE per_id = p.id), 0) AS accbalance,
    p.quicknote, p.dob AS perdob, 'year'::text AS year
    FROM per p;
-- The documents sent for signature that the e-sign manager watches, one a job of the e-sign server.
CREATE TABLE esign_doc (
    id          serial PRIMARY KEY,
    jobcode     varchar(100) NOT NULL UNIQUE,
    description varchar(200) NOT NULL DEFAULT '',
    per_name    varchar(200) NOT NULL DEFAULT '',
    per_id      bigint,
    staff_id    bigint,
    status      varchar(30) NOT NULL DEFAULT '',
    created     timestamp NOT NULL DEFAULT now(),
    unread      boolean NOT NULL DEFAULT true
);
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT localtimestamp $$;
CREATE FUNCTION datediff(part text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE lower(part) WHEN 'year' THEN extract(year FROM b)::int - extract(year FROM a)::int
        WHEN 'month' THEN (extract(year FROM b)::int - extract(year FROM a)::int) * 12 + extract(month FROM b)::int - extract(month FROM a)::int
        ELSE b::date - a::date END $$;

-- finance: split an invoice (frmSplitInvoice). The dialog's SQL names an invoice's lines invrec
-- (its charges), a subscription's document by the invoice it raised, and the procedure that moves part of an
-- invoice to a new invoice of another person: p_new_inv_id is the new invoice (one the editor opened) or
-- -1 to make one; the new invoice is dated p_date and totals p_amount, which the old one's total loses.
CREATE VIEW invrec AS SELECT id, inv_id, total AS inv_amt FROM charge;

CREATE TABLE subscription (
    id     bigserial PRIMARY KEY,
    invid  bigint REFERENCES invoice(id),
    docid  bigint NOT NULL DEFAULT 0
);

CREATE PROCEDURE "PaySplitInvoice"(p_inv_id bigint, p_per_id bigint, p_open boolean, p_new_inv_id bigint,
                                   p_amount numeric, p_ref varchar, p_date timestamp)
LANGUAGE plpgsql AS $$
DECLARE
    v_inv invoice%ROWTYPE;
    v_new bigint := p_new_inv_id;
BEGIN
    SELECT * INTO v_inv FROM invoice WHERE id = p_inv_id;
    IF NOT FOUND THEN
        RAISE EXCEPTION 'There is no invoice %', p_inv_id;
    END IF;
    IF v_new < 0 THEN
        INSERT INTO invoice (clinic_id, number)
        VALUES (v_inv.clinic_id, (SELECT (COALESCE(MAX(number::bigint), 0) + 1)::varchar FROM invoice WHERE number ~ '^[0-9]+$'))
        RETURNING id INTO v_new;
    END IF;
    UPDATE invoice SET per_id = p_per_id, date = p_date::date, total = p_amount,
                       notes = p_ref || ' of invoice ' || v_inv.number
     WHERE id = v_new;
    UPDATE invoice SET total = total - p_amount WHERE id = p_inv_id;
END $$;

-- finance: class templates (frmClassTemplateEditor through cClassTemplatePlugin): a template (a group of
-- people that classes and sessions are filled from) and its people, each with a default item.
CREATE TABLE clmembership (
    id         bigserial PRIMARY KEY,
    groupdesc  varchar(100) NOT NULL DEFAULT ''
);

CREATE TABLE permembership (
    id            bigserial PRIMARY KEY,
    groupid       bigint NOT NULL REFERENCES clmembership(id) ON DELETE CASCADE,
    perid         bigint NOT NULL REFERENCES per(id),
    itemid        bigint,
    dateadded     timestamp NOT NULL DEFAULT now(),
    datemodified  timestamp NOT NULL DEFAULT now()
);
