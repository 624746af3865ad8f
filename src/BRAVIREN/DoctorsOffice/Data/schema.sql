SET client_min_messages = warning;
CREATE TABLE IF NOT EXISTS patient (
    id bigserial PRIMARY KEY,
    fullname text
);
CREATE TABLE IF NOT EXISTS file_page (
    id bigserial PRIMARY KEY,
    patient_id bigint NOT NULL REFERENCES patient (id) ON DELETE CASCADE,
    page int NOT NULL,
    picture bytea,
    paraph bytea,
    date timestamp,
    reg_date timestamp,
    user_id bigint,
    description text
);
CREATE TABLE IF NOT EXISTS visit_page (
    id bigserial PRIMARY KEY,
    background bytea,
    paraph bytea,
    description text
);
CREATE TABLE IF NOT EXISTS file_attachment (
    id bigserial PRIMARY KEY,
    file_id bigint NOT NULL REFERENCES patient (id) ON DELETE CASCADE,
    user_id bigint,
    file_name text,
    content bytea,
    date timestamp,
    description text
);
