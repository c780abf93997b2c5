-- Settings database of SettingsDataLayer (061), read through the Jet stand-in (stubs/JetEngine).
-- Names are quoted so that they keep the spelling the code reads; Settings.cs reads the columns of
-- Settings and SettingsUserRelation by position, so their order is fixed.
-- Jet joins strings with "+"; PostgreSQL gets the same operator here.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE "RegisteredObjects" (
  "ID"   serial PRIMARY KEY,
  "Name" varchar(255) NOT NULL
);

CREATE TABLE "UserLogin" (
  "ID"       serial PRIMARY KEY,
  "Username" varchar(255) NOT NULL
);

CREATE TABLE "Settings" (
  "ID"                 serial PRIMARY KEY,
  "RegisteredObjectID" integer NOT NULL REFERENCES "RegisteredObjects"("ID"),
  "Name"               varchar(255) NOT NULL,
  "Type"               varchar(10) NOT NULL,      -- bool, int, double or string
  "ValueBool"          boolean,
  "ValueInt"           integer,
  "ValueDouble"        double precision,
  "ValueString"        varchar(255)
);

CREATE TABLE "SettingsUserRelation" (
  "ID"            serial PRIMARY KEY,
  "UserID"        integer NOT NULL REFERENCES "UserLogin"("ID"),
  "SettingsID"    integer NOT NULL REFERENCES "Settings"("ID"),
  "ValueAsBool"   boolean,
  "ValueAsInt"    integer,
  "ValueAsDouble" double precision,
  "ValueAsString" varchar(255)
);

-- Default settings: "Closing" and "Lic" are read by 040's HiSidexisSettingsControl,
-- "HiPlanGlobalSettings" and "View" by the settings pages of 048 and 049; "Viewer" holds one setting
-- of each type for the tests and the example.
INSERT INTO "RegisteredObjects" ("ID", "Name") VALUES
  (1, 'Closing'), (2, 'Lic'), (3, 'Viewer'), (4, 'HiPlanGlobalSettings'), (5, 'View');
SELECT setval('"RegisteredObjects_ID_seq"', 5);

INSERT INTO "Settings" ("ID", "RegisteredObjectID", "Name", "Type", "ValueBool", "ValueInt", "ValueDouble", "ValueString") VALUES
  (1, 1, 'whatToDo',      'string', NULL,  NULL, NULL, 'askForExport'),
  (2, 1, 'exportTarget',  'string', NULL,  NULL, NULL, 'currentExam'),
  (3, 2, 'GalaxisViewer', 'bool',   false, NULL, NULL, NULL),
  (4, 3, 'Caption',       'string', NULL,  NULL, NULL, 'Volume'),
  (5, 3, 'ShowScale',     'bool',   true,  NULL, NULL, NULL),
  (6, 3, 'Zoom',          'int',    NULL,  100,  NULL, NULL),
  (7, 3, 'Gamma',         'double', NULL,  NULL, 1.5,  NULL),
  (8, 4, 'ToothScheme',   'string', NULL,  NULL, NULL, NULL),
  (9, 5, 'ImageQuality',  'string', NULL,  NULL, NULL, 'standard'),
  (10, 5, 'UpdateDelay',  'int',    NULL,  0,    NULL, NULL),
  (11, 5, 'RadioViewFlipped',   'bool', false, NULL, NULL, NULL),
  (12, 5, 'HideReferenceLines', 'bool', false, NULL, NULL, NULL),
  (13, 5, 'PresentationMode',   'bool', false, NULL, NULL, NULL);
SELECT setval('"Settings_ID_seq"', 13);
