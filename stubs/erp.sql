-- Part of the ERP stand-in: the ERP's tables that the code reads, with just the columns it uses.
CREATE SCHEMA IF NOT EXISTS NETSIS;
