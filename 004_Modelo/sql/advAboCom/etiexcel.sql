-- advAboCom: the label, format and hidden flag of each exportable field of a table.
CREATE TABLE [dbo].[etiexcel] (
    [tabla] nvarchar(100) NOT NULL,
    [campo] nvarchar(255) NOT NULL,
    [etiqueta] nvarchar(255) NULL,
    [bocultar] smallint NULL,
    [bverword] smallint NULL,
    [orden] int NULL,
    [formato] nvarchar(50) NULL,
    CONSTRAINT [PK_etiexcel] PRIMARY KEY CLUSTERED ([tabla] ASC, [campo] ASC)
)
GO
