-- advAboCom: the installation's client number with the maker (icodcli), one row; the licence check reads it. No row is shipped.
CREATE TABLE [dbo].[onetoone] (
    [icodcli] int NOT NULL,
    CONSTRAINT [PK_onetoone] PRIMARY KEY CLUSTERED ([icodcli] ASC)
)
GO
