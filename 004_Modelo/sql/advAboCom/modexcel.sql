-- advAboCom: the export templates (spreadsheet models); opeexcel says which operators may use each.
CREATE TABLE [dbo].[modexcel] (
    [codigo] int NOT NULL,
    [modelo] nvarchar(255) NULL,
    [tabla] nvarchar(100) NULL,
    [listcampos] nvarchar(max) NULL,
    [listetiquetas] nvarchar(max) NULL,
    CONSTRAINT [PK_modexcel] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
