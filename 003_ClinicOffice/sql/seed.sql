-- The rows a first log-on needs: one clinic and one staff member (user ADM, password admin).
INSERT INTO clinic (name, email) VALUES ('Main Clinic', 'clinic@localhost');
INSERT INTO staff (clinic_id, username, name, last_password)
    VALUES (1, 'ADM', 'Administrator', encode(sha256(convert_to('admin', 'UTF8')), 'hex'));
INSERT INTO options (name, value) VALUES ('DataNoticeEmail', ''), ('EmailSettings', '');
-- The first staff member is the supervisor (user level 999), who may edit the scripts.
UPDATE staff SET group_level = 999 WHERE username = 'ADM';
