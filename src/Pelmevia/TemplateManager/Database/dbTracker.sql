-- dbTracker.sql
-- Schema and seed rows of the dbTracker database: every table used by the generated classes
-- (Pelmevia.Generated) or by the SQL written in the program, the vNDCList view, and the
-- rows the program needs to start and run. Run once against an empty dbTracker database.
-- Conventions: flags are char(1) 'T'/'F'. Dates are datetime, NULL when unknown.
-- Identity columns are the ones the generated classes name. Every other column allows NULL.

-- Users, security and options
CREATE TABLE users (
    user_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    last_name varchar(50) NULL,
    first_name varchar(50) NULL,
    title varchar(50) NULL,
    department varchar(50) NULL,
    manager varchar(50) NULL,
    user_logon varchar(50) NULL,
    user_password varchar(255) NULL,
    changed_password char(1) NULL,
    record_status int NULL,
    company_id int NULL,
    date_updated datetime NULL
);
CREATE TABLE user_privileges (
    user_id int NULL,
    security_code varchar(50) NULL,
    record_status int NULL
);
CREATE TABLE security_privileges (
    security_code varchar(50) NULL,
    description varchar(100) NULL,
    company_id int NULL
);
CREATE TABLE company_info (
    company_id int NULL,
    company varchar(100) NULL,
    record_status int NULL
);
CREATE TABLE app_options (
    user_id int NULL,
    code varchar(10) NULL,
    type varchar(20) NULL,
    name varchar(100) NULL,
    description varchar(255) NULL,
    tool_tip varchar(255) NULL,
    flag char(1) NULL,
    admin char(1) NULL,
    option_value varchar(255) NULL,
    option_section varchar(50) NULL,
    record_status int NULL,
    company_id int NULL,
    max_length int NULL
);
CREATE TABLE globals (
    company_id int NULL,
    company_name varchar(100) NULL,
    last_user_backup datetime NULL,
    last_auto_backup datetime NULL,
    logon_required char(1) NULL,
    system_serial int NULL,
    print_count varchar(20) NULL,
    label_count varchar(20) NULL,
    app_version varchar(20) NULL,
    ndc_version varchar(20) NULL,
    database_version varchar(20) NULL,
    templates_version varchar(20) NULL,
    ndc_serarch_count varchar(20) NULL,
    approval_required char(1) NULL,
    default_printer varchar(255) NULL,
    serial_pre varchar(20) NULL,
    serial_post varchar(20) NULL,
    default_report_printer varchar(255) NULL
);
CREATE TABLE system_data (
    sys_id decimal(18,0) NULL,
    sys_company_name varchar(100) NULL,
    sys_address varchar(100) NULL,
    sys_address2 varchar(100) NULL,
    sys_export_dir varchar(255) NULL,
    sys_city varchar(50) NULL,
    sys_logon_req int NULL,
    sys_state varchar(20) NULL,
    sys_phone_nbr varchar(20) NULL,
    sys_zip_code varchar(20) NULL,
    sys_db_version varchar(20) NULL,
    record_timestamp varbinary(8) NULL,
    databasebackup varchar(255) NULL
);
-- Saved grid layouts: one row per user and grid (setting_name), layout text in setting_value.
CREATE TABLE ui_settings (
    user_id int NULL,
    setting_name varchar(100) NULL,
    setting_type varchar(50) NULL,
    setting_value text NULL
);
CREATE TABLE hud_items (
    id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    code varchar(50) NULL,
    title varchar(255) NULL,
    description varchar(1000) NULL,
    action varchar(255) NULL,
    priority int NULL,
    active char(1) NULL,
    record_status int NULL
);
CREATE TABLE media_type (
    media_type_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    media_type_name varchar(50) NULL,
    media_type_description varchar(255) NULL,
    record_status int NULL
);

-- Label templates and drugs
CREATE TABLE templates (
    template_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    template_name varchar(100) NULL,
    template_file varchar(255) NULL,
    date_added datetime NULL,
    editable int NULL,
    record_status int NULL
);
CREATE TABLE template_detail (
    template_id int NULL,
    item_no varchar(50) NULL,
    item_description varchar(255) NULL,
    across int NULL,
    down int NULL,
    left_margin decimal(10,4) NULL,
    top_margin decimal(10,4) NULL,
    label_width decimal(10,4) NULL,
    label_height decimal(10,4) NULL,
    horizontal_space decimal(10,4) NULL,
    vertical_space decimal(10,4) NULL,
    pitch_h decimal(10,4) NULL,
    pitch_v decimal(10,4) NULL,
    orientation int NULL,
    page_height decimal(10,4) NULL,
    page_width decimal(10,4) NULL,
    label_type int NULL,
    record_status int NULL
);
CREATE TABLE template_label (
    drug_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    template_id int NULL,
    editable char(1) NULL,
    drug_name varchar(255) NULL,
    serial_type int NULL,
    serial_number decimal(18,0) NULL,
    serial_pre varchar(20) NULL,
    serial_post varchar(20) NULL,
    ndc_number varchar(50) NULL,
    name varchar(255) NULL,
    form varchar(255) NULL,
    route varchar(255) NULL,
    manufacturer varchar(255) NULL,
    package varchar(255) NULL,
    strength varchar(255) NULL,
    class varchar(255) NULL,
    lot varchar(100) NULL,
    exp_date datetime NULL,
    exp_plus int NULL,
    quantity int NULL,
    custom_1 varchar(255) NULL,
    custom_2 varchar(255) NULL,
    custom_3 varchar(255) NULL,
    custom_4 varchar(255) NULL,
    custom_5 varchar(255) NULL,
    custom_6 varchar(255) NULL,
    record_status int NULL,
    form_visible char(1) NULL,
    route_visible char(1) NULL,
    manufacturer_visible char(1) NULL,
    package_visible char(1) NULL,
    name_visible char(1) NULL,
    strength_visible char(1) NULL,
    class_visible char(1) NULL,
    ndc_visible char(1) NULL,
    lot_visible char(1) NULL,
    exp_visible char(1) NULL,
    custom1_visible char(1) NULL,
    custom2_visible char(1) NULL,
    custom3_visible char(1) NULL,
    custom4_visible char(1) NULL,
    custom5_visible char(1) NULL,
    custom6_visible char(1) NULL,
    form_locked char(1) NULL,
    route_locked char(1) NULL,
    manufacturer_locked char(1) NULL,
    package_locked char(1) NULL,
    name_locked char(1) NULL,
    strength_locked char(1) NULL,
    class_locked char(1) NULL,
    ncd_locked char(1) NULL,
    lot_locked char(1) NULL,
    exp_locked char(1) NULL,
    custom1_locked char(1) NULL,
    custom2_locked char(1) NULL,
    custom3_locked char(1) NULL,
    custom4_locked char(1) NULL,
    custom5_locked char(1) NULL,
    custom6_locked char(1) NULL,
    custom1_name varchar(100) NULL,
    custom2_name varchar(100) NULL,
    custom3_name varchar(100) NULL,
    custom4_name varchar(100) NULL,
    custom5_name varchar(100) NULL,
    custom6_name varchar(100) NULL,
    default_printer varchar(255) NULL
);
CREATE TABLE listing_template_link (
    listing_seq_no int NULL,
    template_id int NULL,
    date_added datetime NULL,
    added_by int NULL,
    record_status int NULL
);

-- Printing
CREATE TABLE print_detail (
    print_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    drug_id int NULL,
    template_id int NULL,
    editable char(1) NULL,
    drug_name varchar(255) NULL,
    serial_type int NULL,
    serial_number decimal(18,0) NULL,
    serial_pre varchar(20) NULL,
    serial_post varchar(20) NULL,
    ndc_number varchar(50) NULL,
    name varchar(255) NULL,
    form varchar(255) NULL,
    route varchar(255) NULL,
    manufacturer varchar(255) NULL,
    package varchar(255) NULL,
    strength varchar(255) NULL,
    class varchar(255) NULL,
    lot varchar(100) NULL,
    exp_date datetime NULL,
    exp_plus int NULL,
    quantity int NULL,
    custom_1 varchar(255) NULL,
    custom_2 varchar(255) NULL,
    custom_3 varchar(255) NULL,
    custom_4 varchar(255) NULL,
    custom_5 varchar(255) NULL,
    custom_6 varchar(255) NULL,
    record_status int NULL,
    form_visible char(1) NULL,
    route_visible char(1) NULL,
    manufacturer_visible char(1) NULL,
    package_visible char(1) NULL,
    name_visible char(1) NULL,
    strength_visible char(1) NULL,
    class_visible char(1) NULL,
    ndc_visible char(1) NULL,
    lot_visible char(1) NULL,
    exp_visible char(1) NULL,
    custom1_visible char(1) NULL,
    custom2_visible char(1) NULL,
    custom3_visible char(1) NULL,
    custom4_visible char(1) NULL,
    custom5_visible char(1) NULL,
    custom6_visible char(1) NULL,
    form_locked char(1) NULL,
    route_locked char(1) NULL,
    manufacturer_locked char(1) NULL,
    package_locked char(1) NULL,
    name_locked char(1) NULL,
    strength_locked char(1) NULL,
    class_locked char(1) NULL,
    ncd_locked char(1) NULL,
    lot_locked char(1) NULL,
    exp_locked char(1) NULL,
    custom1_locked char(1) NULL,
    custom2_locked char(1) NULL,
    custom3_locked char(1) NULL,
    custom4_locked char(1) NULL,
    custom5_locked char(1) NULL,
    custom6_locked char(1) NULL,
    custom1_name varchar(100) NULL,
    custom2_name varchar(100) NULL,
    custom3_name varchar(100) NULL,
    custom4_name varchar(100) NULL,
    custom5_name varchar(100) NULL,
    custom6_name varchar(100) NULL
);
CREATE TABLE print_history (
    print_id int NULL,
    user_id int NULL,
    drug_id int NULL,
    print_date datetime NULL,
    reprint char(1) NULL,
    record_status int NULL,
    approved_by_id int NULL,
    approved_date datetime NULL,
    approval_type int NULL,
    reprint_id int NULL,
    rejected_comment varchar(255) NULL
);
CREATE TABLE print_temp (
    temp_print_id varchar(50) NULL,
    print_date datetime NULL,
    print_user_id int NULL,
    ndc_number varchar(50) NULL,
    name varchar(255) NULL,
    form varchar(255) NULL,
    route varchar(255) NULL,
    manufacturer varchar(255) NULL,
    package varchar(255) NULL,
    strength varchar(255) NULL,
    class varchar(255) NULL,
    lot varchar(100) NULL,
    exp_date varchar(50) NULL,
    custom_1 varchar(255) NULL,
    custom_2 varchar(255) NULL,
    custom_3 varchar(255) NULL,
    custom_4 varchar(255) NULL,
    custom_5 varchar(255) NULL,
    custom_6 varchar(255) NULL,
    record_status int NULL
);

-- Reports
CREATE TABLE reports (
    report_id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    report_name varchar(100) NULL,
    report_filename varchar(255) NULL,
    report_dataobject varchar(100) NULL,
    report_active_ind char(1) NULL,
    report_pelmevia_ind char(1) NULL,
    report_security_level int NULL
);
CREATE TABLE report_parameters (
    parameter_name varchar(100) NULL,
    parameter_database int NULL,
    report_id int NULL
);
CREATE TABLE report_names (
    rpt_id int NULL,
    rpt_type int NULL,
    rpt_display_order int NULL,
    rpt_name varchar(100) NULL,
    rpt_file_name varchar(255) NULL,
    rpt_default_name varchar(100) NULL,
    rpt_filter char(1) NULL,
    rpt_show_dialog char(1) NULL,
    rpt_tool_tips varchar(255) NULL
);
CREATE TABLE report_filters (
    rpt_id int NULL,
    rpt_filter_index int NULL,
    rpt_filter_name varchar(100) NULL,
    rpt_filter_name_show varchar(100) NULL
);
CREATE TABLE report_labels (
    rpt_id int NULL,
    db_field_report varchar(100) NULL,
    rpt_label varchar(100) NULL,
    rpt_label2 varchar(100) NULL,
    form_id int NULL,
    db_field varchar(100) NULL,
    field varchar(100) NULL
);
CREATE TABLE report_label_types (
    type_id int NULL,
    type_display_order int NULL,
    type_name varchar(100) NULL,
    type_default_name varchar(100) NULL
);
CREATE TABLE report_hidden_fields (
    hidden_fields varchar(1000) NULL
);

-- NDC reference data. listings.label_code and firms.label_code are 6 characters, zero-padded
-- (SearchNDCRules.FormatLabelerCode), product_code 4, package_code 2.
CREATE TABLE listings (
    listing_seq_no int NULL,
    label_code varchar(10) NULL,
    product_code varchar(10) NULL,
    strength varchar(50) NULL,
    unit varchar(50) NULL,
    rx_otc varchar(10) NULL,
    trade_name varchar(255) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE packages (
    listing_seq_no int NULL,
    package_code varchar(10) NULL,
    package_size varchar(50) NULL,
    package_type varchar(50) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE firms (
    label_code varchar(10) NULL,
    firm_name varchar(100) NULL,
    address_header varchar(100) NULL,
    street varchar(100) NULL,
    po_box varchar(20) NULL,
    foreign_address varchar(100) NULL,
    city varchar(50) NULL,
    state varchar(20) NULL,
    zip varchar(20) NULL,
    province varchar(50) NULL,
    country varchar(50) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE routes (
    listing_seq_no int NULL,
    route_code varchar(20) NULL,
    route_name varchar(100) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE schedule (
    listing_seq_no int NULL,
    dea_schedule int NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE dosage (
    listing_seq_no int NULL,
    dose_form varchar(50) NULL,
    dosage_name varchar(100) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE application_data (
    listing_seq_no int NULL,
    application_no varchar(20) NULL,
    product_no varchar(10) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE formulations (
    listing_seq_no int NULL,
    strength varchar(50) NULL,
    unit varchar(50) NULL,
    ingredient_name varchar(255) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE registered_sites (
    fei_no varchar(20) NULL,
    last_reg_year varchar(10) NULL,
    name varchar(100) NULL,
    street varchar(100) NULL,
    city varchar(50) NULL,
    state varchar(20) NULL,
    zip varchar(20) NULL,
    iso_country_code varchar(10) NULL,
    country varchar(50) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE dosage_lookup (
    dose_form varchar(50) NULL,
    translation varchar(100) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE unit_lookup (
    unit varchar(50) NULL,
    translation varchar(100) NULL,
    date_added datetime NULL,
    record_status int NULL
);
CREATE TABLE route_lookup (
    route_code varchar(20) NULL,
    translation varchar(100) NULL,
    date_added datetime NULL,
    record_status int NULL
);
-- One row per NDC package, the rows behind vNDCList. NUMBERONLY holds the NDC digits only.
CREATE TABLE ndc_products (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    PRODUCTNDC varchar(20) NULL,
    NDCPACKAGECODE varchar(20) NULL,
    PACKAGEDESCRIPTION varchar(255) NULL,
    PRODUCTTYPENAME varchar(100) NULL,
    PROPRIETARYNAME varchar(255) NULL,
    PROPRIETARYNAMESUFFIX varchar(100) NULL,
    NONPROPRIETARYNAME varchar(255) NULL,
    DOSAGEFORMNAME varchar(100) NULL,
    ROUTENAME varchar(100) NULL,
    STARTMARKETINGDATE varchar(8) NULL,
    ENDMARKETINGDATE varchar(8) NULL,
    MARKETINGCATEGORYNAME varchar(100) NULL,
    APPLICATIONNUMBER varchar(20) NULL,
    LABELERNAME varchar(100) NULL,
    SUBSTANCENAME varchar(255) NULL,
    STRENGTH varchar(100) NULL,
    PHARM_CLASSES varchar(255) NULL,
    DEASCHEDULE varchar(10) NULL,
    NUMBERONLY varchar(20) NULL
);
GO

CREATE VIEW vNDCList AS
SELECT ID, PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME,
    PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE,
    ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME,
    STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY
FROM ndc_products
GO

-- Seed rows
INSERT INTO globals (company_id, company_name, logon_required, system_serial, print_count, label_count, app_version, ndc_version, database_version, templates_version, ndc_serarch_count, approval_required, default_printer, serial_pre, serial_post, default_report_printer) VALUES (1, 'Sample Pharmacy', 'F', 0, '0', '0', '1.0.0.0', '1.0.0.0', '1.0.0.0', '1.0.0.0', '0', 'F', '', '', '', '');
INSERT INTO company_info (company_id, company, record_status) VALUES (1, 'Sample Pharmacy', 1);

-- Options shown by DialogOptions (company 1, record_status 1). Codes 6, 13 and 302 are numbers
-- DialogOptions checks on save (6: 0 to 4, 13: 0 or at least 100, 302: any number). Codes 2, 8
-- and 9 are switches it keeps off in the Standard edition.
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('100', 'bool', 'Login Required', 'Require users to log in when the program starts.', 'When checked, every user logs in with a user name and password.', 'F', 'T', '', 'Administration', 1, 1, 0);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('101', 'bool', 'Approvals Required', 'Require printed labels to be approved.', 'When checked, each print job waits in Print History until a user with the Approval right approves it.', 'F', 'T', '', 'Administration', 1, 1, 0);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('302', 'text', 'Print History Rows', 'Number of print jobs listed per page in Print History.', 'Enter a whole number.', 'F', 'T', '25', 'Administration', 1, 1, 4);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('400', 'text', 'Backup Folder', 'Folder the database backups are written to.', 'A folder on the database server. Daily backups are written there as DailyBackup.bkp.', 'F', 'T', '/tmp', 'Database', 1, 1, 255);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('401', 'text', 'Last Backup File', 'File name of the last backup.', 'The name is offered again at the next backup or restore.', 'F', 'T', '', 'Database', 1, 1, 100);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('402', 'bool', 'Daily Automatic Backup', 'Back up the database once a day.', 'When checked, the first start of the program each day backs up the database to the backup folder.', 'F', 'T', '', 'Database', 1, 1, 0);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('13', 'text', 'NDC Search Result Limit', 'Most rows an NDC search returns (0 for no limit, otherwise at least 100).', 'Enter 0 or a whole number of 100 or more.', 'F', 'T', '100', 'Database', 1, 1, 6);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('500', 'text', 'Global Serial Prefix', 'Text printed before a global serial number.', 'Up to 10 characters, for example SN-.', 'F', 'F', '', 'Serialization', 1, 1, 10);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('501', 'text', 'Global Serial Suffix', 'Text printed after a global serial number.', 'Up to 10 characters.', 'F', 'F', '', 'Serialization', 1, 1, 10);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('6', 'text', 'Log Level', 'Detail written to the log file, 0 (most) to 4 (least).', 'Enter a number from 0 to 4.', 'F', 'T', '3', 'Support', 1, 1, 1);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('2', 'bool', 'Email Approval Requests', 'Email approvers when a print job waits for approval.', 'Not available in the Standard edition.', 'F', 'T', '', 'Email', 1, 1, 0);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('8', 'bool', 'Email Backup Reminders', 'Email a reminder when no backup was made for a week.', 'Not available in the Standard edition.', 'F', 'T', '', 'Email', 1, 1, 0);
INSERT INTO app_options (code, type, name, description, tool_tip, flag, admin, option_value, option_section, record_status, company_id, max_length) VALUES ('9', 'bool', 'Email Print Summary', 'Email a daily summary of printed labels.', 'Not available in the Standard edition.', 'F', 'T', '', 'Email', 1, 1, 0);

-- Privilege catalogue (codes checked by Members.HasPrivilege and WtSecurity)
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('admin', 'Administration and Options', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('approval', 'Approve Printed Labels', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('backup_restore', 'Back Up and Restore the Database', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('edit_drug', 'Edit Drugs', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('edit_template', 'Edit Templates', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('new_drug', 'Create Drugs', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('print_drugs', 'Print Drug Labels', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('reports', 'View Reports', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('search_ndc', 'Search the NDC Database', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('security', 'Manage Users and Security', 1);
INSERT INTO security_privileges (security_code, description, company_id) VALUES ('pc', 'PC Security', 1);

-- Sample template (gets template_id 1): a laser sheet of 30 labels, 3 across and 10 down.
-- label_type: 0 Laser, 1 Pinfeed, 2 Direct Thermal, 3 Thermal Transfer. Sizes in inches.
INSERT INTO templates (template_name, template_file, date_added, editable, record_status) VALUES ('Sample Label', 'Sample.lab', '2024-01-01', 1, 1);
INSERT INTO template_detail (template_id, item_no, item_description, across, down, left_margin, top_margin, label_width, label_height, horizontal_space, vertical_space, pitch_h, pitch_v, orientation, page_height, page_width, label_type, record_status) VALUES (1, 'SAMPLE-30', '1 x 2-5/8 in. labels, 30 per sheet', 3, 10, 0.1875, 0.5, 2.625, 1.0, 0.125, 0.0, 2.75, 1.0, 0, 11.0, 8.5, 0, 1);
-- Master label row of template 1 (gets drug_id 1). New drugs are copied from it.
INSERT INTO template_label (template_id, editable, drug_name, serial_type, serial_number, serial_pre, serial_post, ndc_number, name, form, route, manufacturer, package, strength, class, lot, exp_plus, quantity, custom_1, custom_2, custom_3, custom_4, custom_5, custom_6, record_status, form_visible, route_visible, manufacturer_visible, package_visible, name_visible, strength_visible, class_visible, ndc_visible, lot_visible, exp_visible, custom1_visible, custom2_visible, custom3_visible, custom4_visible, custom5_visible, custom6_visible, form_locked, route_locked, manufacturer_locked, package_locked, name_locked, strength_locked, class_locked, ncd_locked, lot_locked, exp_locked, custom1_locked, custom2_locked, custom3_locked, custom4_locked, custom5_locked, custom6_locked, custom1_name, custom2_name, custom3_name, custom4_name, custom5_name, custom6_name, default_printer) VALUES (1, 'F', 'Sample Label', 0, 1, '', '', '', '', '', '', '', '', '', '', '', 360, 1, '', '', '', '', '', '', 1, 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'T', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'F', 'Custom 1', 'Custom 2', 'Custom 3', 'Custom 4', 'Custom 5', 'Custom 6', '');

-- Reports. report_id is an identity (WtReports), and FormViewReports needs EmployeeList 14,
-- Approval 29, PrintHistory 30 and Packaging 31, so rows are inserted in id order and the other
-- ids are inactive placeholders (report_active_ind 'F'), and the report list shows only active ones.
-- Ids below 30 are looked up in the Reports folder of the program, higher ids use report_filename as
-- stored (here relative to the program folder).
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 01', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 02', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 03', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 04', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 05', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 06', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 07', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 08', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 09', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 10', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 11', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 12', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 13', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_dataobject, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Employee List', 'EmployeeList.rpt', 'users', 'T', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 15', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 16', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 17', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 18', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 19', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 20', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 21', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 22', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 23', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 24', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 25', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 26', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 27', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Reserved 28', '', 'F', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_dataobject, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Label Approvals', 'Approval.rpt', 'print_history', 'T', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_dataobject, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Print History', 'Reports/PrintHistory.rpt', 'print_history', 'T', 'T', 1);
INSERT INTO reports (report_name, report_filename, report_dataobject, report_active_ind, report_pelmevia_ind, report_security_level) VALUES ('Packaging', 'Reports/Packaging.rpt', 'print_detail', 'T', 'T', 1);

-- Report parameters. parameter_database is WtReportParameters.ParameterTypes:
-- 1 Period, 2 Employee, 3 NDC, 4 EndingDate, 5 FromDate, 6 ToDate, 7 Weeks, 8 Month,
-- 9 WeeksSelect, 10 WeekStarts, 11 WeekEnds, 12 Percentage, 13 Department, 14 Group,
-- 15 AbsenceCode. 18 stays free: FormViewReports uses it for a date range.
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('UserId', 2, 14);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('FromDate', 5, 29);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('ToDate', 6, 29);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('ApproverId', 2, 29);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('FromDate', 5, 30);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('ToDate', 6, 30);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('UserId', 2, 30);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('NDC', 3, 30);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('FromDate', 5, 31);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('ToDate', 6, 31);
INSERT INTO report_parameters (parameter_name, parameter_database, report_id) VALUES ('NDC', 3, 31);

-- Sample NDC data (invented). Listings 1001 to 1004 from three labelers:
-- 12345-0101 Amoxicillin 500 mg capsule (packages 01, 02), 12345-0202 Lisinopril 10 mg tablet,
-- 23456-0303 Ibuprofen 200 mg tablet (OTC), 34567-0404 Lorazepam 1 mg tablet (schedule IV).
INSERT INTO firms (label_code, firm_name, address_header, street, city, state, zip, country, date_added, record_status) VALUES ('012345', 'Example Pharma Labs Inc.', 'Example Pharma Labs Inc.', '100 Sample Way', 'Springfield', 'IL', '62701', 'USA', '2024-01-01', 1);
INSERT INTO firms (label_code, firm_name, address_header, street, city, state, zip, country, date_added, record_status) VALUES ('023456', 'Sample Generics Co.', 'Sample Generics Co.', '200 Demo Road', 'Riverton', 'OH', '44001', 'USA', '2024-01-01', 1);
INSERT INTO firms (label_code, firm_name, address_header, street, city, state, zip, country, date_added, record_status) VALUES ('034567', 'Demo Therapeutics LLC', 'Demo Therapeutics LLC', '300 Test Avenue', 'Lakeside', 'NJ', '07001', 'USA', '2024-01-01', 1);

INSERT INTO listings (listing_seq_no, label_code, product_code, strength, unit, rx_otc, trade_name, date_added, record_status) VALUES (1001, '012345', '0101', '500', 'MG', 'R', 'Amoxicillin', '2024-01-01', 1);
INSERT INTO listings (listing_seq_no, label_code, product_code, strength, unit, rx_otc, trade_name, date_added, record_status) VALUES (1002, '012345', '0202', '10', 'MG', 'R', 'Lisinopril', '2024-01-01', 1);
INSERT INTO listings (listing_seq_no, label_code, product_code, strength, unit, rx_otc, trade_name, date_added, record_status) VALUES (1003, '023456', '0303', '200', 'MG', 'O', 'Ibuprofen', '2024-01-01', 1);
INSERT INTO listings (listing_seq_no, label_code, product_code, strength, unit, rx_otc, trade_name, date_added, record_status) VALUES (1004, '034567', '0404', '1', 'MG', 'R', 'Lorazepam', '2024-01-01', 1);

INSERT INTO packages (listing_seq_no, package_code, package_size, package_type, date_added, record_status) VALUES (1001, '01', '100', 'BOTTLE', '2024-01-01', 1);
INSERT INTO packages (listing_seq_no, package_code, package_size, package_type, date_added, record_status) VALUES (1001, '02', '500', 'BOTTLE', '2024-01-01', 1);
INSERT INTO packages (listing_seq_no, package_code, package_size, package_type, date_added, record_status) VALUES (1002, '01', '90', 'BOTTLE', '2024-01-01', 1);
INSERT INTO packages (listing_seq_no, package_code, package_size, package_type, date_added, record_status) VALUES (1003, '01', '100', 'BOTTLE', '2024-01-01', 1);
INSERT INTO packages (listing_seq_no, package_code, package_size, package_type, date_added, record_status) VALUES (1004, '01', '100', 'BOTTLE', '2024-01-01', 1);

INSERT INTO routes (listing_seq_no, route_code, route_name, date_added, record_status) VALUES (1001, '001', 'ORAL', '2024-01-01', 1);
INSERT INTO routes (listing_seq_no, route_code, route_name, date_added, record_status) VALUES (1002, '001', 'ORAL', '2024-01-01', 1);
INSERT INTO routes (listing_seq_no, route_code, route_name, date_added, record_status) VALUES (1003, '001', 'ORAL', '2024-01-01', 1);
INSERT INTO routes (listing_seq_no, route_code, route_name, date_added, record_status) VALUES (1004, '001', 'ORAL', '2024-01-01', 1);

INSERT INTO dosage (listing_seq_no, dose_form, dosage_name, date_added, record_status) VALUES (1001, 'CAP', 'CAPSULE', '2024-01-01', 1);
INSERT INTO dosage (listing_seq_no, dose_form, dosage_name, date_added, record_status) VALUES (1002, 'TAB', 'TABLET', '2024-01-01', 1);
INSERT INTO dosage (listing_seq_no, dose_form, dosage_name, date_added, record_status) VALUES (1003, 'TAB', 'TABLET', '2024-01-01', 1);
INSERT INTO dosage (listing_seq_no, dose_form, dosage_name, date_added, record_status) VALUES (1004, 'TAB', 'TABLET', '2024-01-01', 1);

INSERT INTO schedule (listing_seq_no, dea_schedule, date_added, record_status) VALUES (1004, 4, '2024-01-01', 1);

INSERT INTO application_data (listing_seq_no, application_no, product_no, date_added, record_status) VALUES (1001, 'ANDA900101', '001', '2024-01-01', 1);
INSERT INTO application_data (listing_seq_no, application_no, product_no, date_added, record_status) VALUES (1002, 'ANDA900202', '001', '2024-01-01', 1);
INSERT INTO application_data (listing_seq_no, application_no, product_no, date_added, record_status) VALUES (1003, 'ANDA900303', '001', '2024-01-01', 1);
INSERT INTO application_data (listing_seq_no, application_no, product_no, date_added, record_status) VALUES (1004, 'ANDA900404', '001', '2024-01-01', 1);

-- vNDCList rows, ID 1 to 5, one per package above.
INSERT INTO ndc_products (PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME, PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE, ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME, STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY) VALUES ('12345-0101', '12345-0101-01', '100 CAPSULE in 1 BOTTLE (12345-0101-01)', 'HUMAN PRESCRIPTION DRUG', 'Amoxicillin', NULL, 'Amoxicillin', 'CAPSULE', 'ORAL', '20150101', NULL, 'ANDA', 'ANDA900101', 'Example Pharma Labs Inc.', 'AMOXICILLIN', '500 mg', 'Penicillin-class Antibacterial [EPC]', NULL, '12345010101');
INSERT INTO ndc_products (PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME, PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE, ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME, STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY) VALUES ('12345-0101', '12345-0101-02', '500 CAPSULE in 1 BOTTLE (12345-0101-02)', 'HUMAN PRESCRIPTION DRUG', 'Amoxicillin', NULL, 'Amoxicillin', 'CAPSULE', 'ORAL', '20150101', NULL, 'ANDA', 'ANDA900101', 'Example Pharma Labs Inc.', 'AMOXICILLIN', '500 mg', 'Penicillin-class Antibacterial [EPC]', NULL, '12345010102');
INSERT INTO ndc_products (PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME, PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE, ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME, STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY) VALUES ('12345-0202', '12345-0202-01', '90 TABLET in 1 BOTTLE (12345-0202-01)', 'HUMAN PRESCRIPTION DRUG', 'Lisinopril', NULL, 'Lisinopril', 'TABLET', 'ORAL', '20160301', NULL, 'ANDA', 'ANDA900202', 'Example Pharma Labs Inc.', 'LISINOPRIL', '10 mg', 'Angiotensin Converting Enzyme Inhibitor [EPC]', NULL, '12345020201');
INSERT INTO ndc_products (PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME, PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE, ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME, STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY) VALUES ('23456-0303', '23456-0303-01', '100 TABLET in 1 BOTTLE (23456-0303-01)', 'HUMAN OTC DRUG', 'Ibuprofen', NULL, 'Ibuprofen', 'TABLET', 'ORAL', '20170601', NULL, 'ANDA', 'ANDA900303', 'Sample Generics Co.', 'IBUPROFEN', '200 mg', 'Nonsteroidal Anti-inflammatory Drug [EPC]', NULL, '23456030301');
INSERT INTO ndc_products (PRODUCTNDC, NDCPACKAGECODE, PACKAGEDESCRIPTION, PRODUCTTYPENAME, PROPRIETARYNAME, PROPRIETARYNAMESUFFIX, NONPROPRIETARYNAME, DOSAGEFORMNAME, ROUTENAME, STARTMARKETINGDATE, ENDMARKETINGDATE, MARKETINGCATEGORYNAME, APPLICATIONNUMBER, LABELERNAME, SUBSTANCENAME, STRENGTH, PHARM_CLASSES, DEASCHEDULE, NUMBERONLY) VALUES ('34567-0404', '34567-0404-01', '100 TABLET in 1 BOTTLE (34567-0404-01)', 'HUMAN PRESCRIPTION DRUG', 'Lorazepam', NULL, 'Lorazepam', 'TABLET', 'ORAL', '20180901', NULL, 'ANDA', 'ANDA900404', 'Demo Therapeutics LLC', 'LORAZEPAM', '1 mg', 'Benzodiazepine [EPC]', 'CIV', '34567040401');
GO
