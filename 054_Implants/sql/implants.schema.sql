-- Implant catalogue of ImplantDataLayer (054), read through the Jet stand-in (stubs/JetEngine).
-- Names are quoted so that they keep the spelling the code and its XML output use.
-- Jet joins strings with "+"; PostgreSQL gets the same operator here.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE "manufacturer" (
  "ID"         serial PRIMARY KEY,
  "Name"       varchar(50) NOT NULL,
  "ShortName"  varchar(15) NOT NULL,
  "DataFolder" varchar(100) NOT NULL
);

CREATE TABLE "productline" (
  "ID"                serial PRIMARY KEY,
  "Name"              varchar(50) NOT NULL,
  "ShortName"         varchar(15) NOT NULL,
  "ManufacturerID_FK" integer NOT NULL REFERENCES "manufacturer"("ID"),
  "OrderDef"          integer NOT NULL
);

CREATE TABLE "Model" (
  "ID"               serial PRIMARY KEY,
  "Name"             varchar(50) NOT NULL,
  "ProductlineID_FK" integer NOT NULL REFERENCES "productline"("ID"),
  "ApicalDiameter"   double precision NOT NULL,
  "OcclusalDiameter" double precision NOT NULL,
  "Length"           double precision NOT NULL,
  "PolyMeshPath"     varchar(100) NOT NULL
);

CREATE TABLE "UserLogin" (
  "ID"   serial PRIMARY KEY,
  "Name" varchar(255) NOT NULL
);

-- SetManufacturerAsFavorite inserts "SELECT p.ID, <user>, p.OrderDef" with no column list, so the
-- first three columns are these, in this order; the ID comes last.
CREATE TABLE "RelationFavoriteProductline" (
  "ProductlineID_FK" integer NOT NULL REFERENCES "productline"("ID"),
  "UserLoginID_FK"   integer NOT NULL REFERENCES "UserLogin"("ID"),
  "OrderDef"         integer NOT NULL,
  "ID"               serial PRIMARY KEY
);

-- Abutments: product lines of a manufacturer, models, and which implant model takes which.
CREATE TABLE "AbutmentProductline" (
  "ID"                serial PRIMARY KEY,
  "Name"              varchar(50) NOT NULL,
  "ShortName"         varchar(15) NOT NULL,
  "ManufacturerID_FK" integer NOT NULL REFERENCES "manufacturer"("ID")
);

CREATE TABLE "AbutmentModel" (
  "ID"                serial PRIMARY KEY,
  "Name"              varchar(50) NOT NULL,
  "Angle"             double precision,
  "CollarHeight"      double precision,
  "PostHeight"        double precision,
  "EmergenceDiameter" double precision,
  "PlatformDiameter"  double precision,
  "OcclusalDiameter"  double precision,
  "ProductlineID_FK"  integer NOT NULL REFERENCES "AbutmentProductline"("ID"),
  "PolyMeshPath"      varchar(100)
);

CREATE TABLE "RelationImplantAbutment" (
  "ID"                 serial PRIMARY KEY,
  "ModelID_FK"         integer NOT NULL REFERENCES "Model"("ID"),
  "AbutmentModelID_FK" integer NOT NULL REFERENCES "AbutmentModel"("ID")
);

-- Sleeves (drill guides): systems of a manufacturer, sleeve models, their positions (heights), and
-- which implant model takes which sleeve, optionally at a given position.
CREATE TABLE "SleeveSystem" (
  "ID"                  serial PRIMARY KEY,
  "Name"                varchar(50) NOT NULL,
  "ShortName"           varchar(15) NOT NULL,
  "ManufacturerID_FK"   integer NOT NULL REFERENCES "manufacturer"("ID"),
  "ChairsideCompatible" boolean NOT NULL
);

CREATE TABLE "SleeveModel" (
  "ID"                serial PRIMARY KEY,
  "Name"              varchar(50) NOT NULL,
  "ShortName"         varchar(15) NOT NULL,
  "SGLID"             varchar(50),
  "DisplayName"       varchar(50),
  "OuterDiameter"     double precision NOT NULL,
  "InnerDiameter"     double precision NOT NULL,
  "Length"            double precision NOT NULL,
  "AllImplantSleeve"  boolean NOT NULL,       -- true: fits every implant of the system
  "IsDefaultSleeve"   boolean NOT NULL,
  "PolyMeshPath"      varchar(256),
  "SleeveSystemID_FK" integer NOT NULL REFERENCES "SleeveSystem"("ID")
);

CREATE TABLE "SleevePosition" (
  "ID"               serial PRIMARY KEY,
  "SleeveModelID_FK" integer NOT NULL REFERENCES "SleeveModel"("ID"),
  "NominalValue"     varchar(15) NOT NULL,
  "ExactValue"       double precision NOT NULL,
  "IsDefault"        boolean NOT NULL,
  "ImplantLength"    double precision          -- the implant length it serves; NULL: any
);

CREATE TABLE "RelationImplantSleeve" (
  "ID"                  serial PRIMARY KEY,
  "ModelID_FK"          integer NOT NULL REFERENCES "Model"("ID"),
  "SleeveModelID_FK"    integer NOT NULL REFERENCES "SleeveModel"("ID"),
  "SleevePositionID_FK" integer REFERENCES "SleevePosition"("ID")   -- NULL: by implant length
);

-- Reference bodies and their markers; a marker position is the text "(x, y, z)".
CREATE TABLE "ReferenceBodyModel" (
  "ID"           serial PRIMARY KEY,
  "Name"         varchar(50) NOT NULL,
  "PolyMeshPath" varchar(100)
);

CREATE TABLE "MarkerPosition" (
  "ID"        serial PRIMARY KEY,
  "RefBodyID" integer NOT NULL REFERENCES "ReferenceBodyModel"("ID"),
  "Position"  varchar(50) NOT NULL
);

-- Seed data.
INSERT INTO "manufacturer" ("ID", "Name", "ShortName", "DataFolder") VALUES
  (1, 'Alpha Dental', 'AD', 'AlphaDental'),
  (2, 'Beta Implant Systems', 'BIS', 'BetaImplants');

INSERT INTO "productline" ("ID", "Name", "ShortName", "ManufacturerID_FK", "OrderDef") VALUES
  (1, 'Conical', 'CON', 1, 1),
  (2, 'Straight', 'STR', 1, 2),
  (3, 'Tapered', 'TAP', 2, 1);

INSERT INTO "Model" ("ID", "Name", "ProductlineID_FK", "ApicalDiameter", "OcclusalDiameter", "Length", "PolyMeshPath") VALUES
  (1, 'CON 3.5 x 10',   1, 3.0, 3.5, 10,   'con_35_10.stl'),
  (2, 'CON 3.5 x 12',   1, 3.0, 3.5, 12,   'con_35_12.stl'),
  (3, 'CON 4.3 x 10',   1, 3.7, 4.3, 10,   'con_43_10.stl'),
  (4, 'CON 4.3 x 12',   1, 3.7, 4.3, 12,   'con_43_12.stl'),
  (5, 'STR 4.0 x 11.5', 2, 4.0, 4.0, 11.5, 'str_40_115.stl'),
  (6, 'TAP 4.5 x 10',   3, 3.8, 4.5, 10,   'tap_45_10.stl'),
  (7, 'TAP 4.5 x 13',   3, 3.8, 4.5, 13,   'tap_45_13.stl');

INSERT INTO "UserLogin" ("ID", "Name") VALUES (1, 'DEMO\dentist');
INSERT INTO "RelationFavoriteProductline" ("ProductlineID_FK", "UserLoginID_FK", "OrderDef") VALUES (3, 1, 1);

INSERT INTO "AbutmentProductline" ("ID", "Name", "ShortName", "ManufacturerID_FK") VALUES
  (1, 'Straight Abutments', 'SA', 1),
  (2, 'Angled Abutments', 'AA', 1);

INSERT INTO "AbutmentModel" ("ID", "Name", "Angle", "CollarHeight", "PostHeight", "EmergenceDiameter", "PlatformDiameter", "OcclusalDiameter", "ProductlineID_FK", "PolyMeshPath") VALUES
  (1, 'SA 0 / 1 mm',      0, 1, 5, 4.5, 3.5, 4.0, 1, 'sa_0_1.stl'),
  (2, 'SA 0 / 2 mm',      0, 2, 5, 4.5, 3.5, 4.0, 1, 'sa_0_2.stl'),
  (3, 'AA 15 / 1 mm',    15, 1, 5, 4.5, 3.5, 4.0, 2, 'aa_15_1.stl'),
  (4, 'AA 25 / 1 mm',    25, 1, 5, 4.5, 3.5, 4.0, 2, 'aa_25_1.stl'),
  (5, 'SA 0 / 1 mm wide', 0, 1, 5, 5.5, 4.3, 5.0, 1, 'sa_0_1_w.stl');

INSERT INTO "RelationImplantAbutment" ("ModelID_FK", "AbutmentModelID_FK") VALUES
  (1, 1), (1, 2), (1, 3), (1, 4), (2, 1), (2, 3), (3, 5);

INSERT INTO "SleeveSystem" ("ID", "Name", "ShortName", "ManufacturerID_FK", "ChairsideCompatible") VALUES
  (1, 'Guide', 'GD', 2, true),
  (2, 'Classic', 'CL', 1, false);

INSERT INTO "SleeveModel" ("ID", "Name", "ShortName", "SGLID", "DisplayName", "OuterDiameter", "InnerDiameter", "Length", "AllImplantSleeve", "IsDefaultSleeve", "PolyMeshPath", "SleeveSystemID_FK") VALUES
  (1, 'Guide 4.5', 'G45', 'GD-045', 'Guide sleeve 4.5', 5.5, 4.5, 5, false, true,  'gd_45.stl', 1),
  (2, 'Guide 5.0', 'G50', 'GD-050', 'Guide sleeve 5.0', 6.0, 5.0, 5, false, false, 'gd_50.stl', 1),
  (3, 'Guide Pilot', 'GP', 'GD-P20', 'Guide pilot 2.0', 3.0, 2.0, 4, true, false, 'gd_p20.stl', 1),
  (4, 'Classic 4.0', 'C40', 'CL-040', 'Classic sleeve 4.0', 5.0, 4.0, 6, false, true, 'cl_40.stl', 2);

INSERT INTO "SleevePosition" ("ID", "SleeveModelID_FK", "NominalValue", "ExactValue", "IsDefault", "ImplantLength") VALUES
  (1, 1, 'H2', 2.0, true,  10),
  (2, 1, 'H4', 4.0, false, 10),
  (3, 1, 'H2', 2.0, true,  13),
  (4, 2, 'H6', 6.0, true,  NULL),
  (5, 3, 'H4', 4.0, true,  NULL),
  (6, 4, 'H3', 3.0, true,  NULL);

INSERT INTO "RelationImplantSleeve" ("ModelID_FK", "SleeveModelID_FK", "SleevePositionID_FK") VALUES
  (6, 1, NULL), (7, 1, NULL), (6, 2, 4), (1, 4, 6);

INSERT INTO "ReferenceBodyModel" ("ID", "Name", "PolyMeshPath") VALUES
  (1, 'Reference body A', 'refbody_a.stl'),
  (2, 'Reference body B', 'refbody_b.stl');

INSERT INTO "MarkerPosition" ("RefBodyID", "Position") VALUES
  (1, '(0, 0, 0)'), (1, '(10.5, 0, 0)'), (1, '(0, 12.25, -3)'),
  (2, '(0, 0, 0)'), (2, '(8, 8, 1.5)');

SELECT setval('"manufacturer_ID_seq"', 2), setval('"productline_ID_seq"', 3), setval('"Model_ID_seq"', 7),
  setval('"UserLogin_ID_seq"', 1), setval('"AbutmentProductline_ID_seq"', 2), setval('"AbutmentModel_ID_seq"', 5),
  setval('"SleeveSystem_ID_seq"', 2), setval('"SleeveModel_ID_seq"', 4), setval('"SleevePosition_ID_seq"', 6),
  setval('"ReferenceBodyModel_ID_seq"', 2);
