-- advAboUsu: the LexNET catalogue of kinds of proceedings by code; leyAntigua marks those of the former law.
CREATE TABLE [dbo].[LexnetTiposProcedimiento] (
    [codigo] nvarchar(255) NOT NULL,
    [texto] nvarchar(255) NULL,
    [leyAntigua] smallint NULL,
    CONSTRAINT [PK_LexnetTiposProcedimiento] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
