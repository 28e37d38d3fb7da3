-- advAboCom: which fields of each table the export templates offer, per module ('' for every module).
CREATE TABLE [dbo].[etiexcelVisibilidad] (
    [idcolumna] int IDENTITY(1,1) NOT NULL,
    [tabla] nvarchar(100) NULL,
    [campo] nvarchar(255) NULL,
    [modulo] nvarchar(100) NULL,
    [texto] nvarchar(255) NULL,
    [verPlantilla] bit NULL,
    CONSTRAINT [PK_etiexcelVisibilidad] PRIMARY KEY CLUSTERED ([idcolumna] ASC)
)
GO
