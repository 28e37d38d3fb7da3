-- advAboCom: the installation's registration (the licence check reads numeroSerie); no row ships.
CREATE TABLE [dbo].[info] (
    [numeroSerie] nvarchar(255) NULL
)
GO
