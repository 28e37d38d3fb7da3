-- advAboUsu: the kinds of proceedings (LexnetTiposProcedimiento.codigo) each LexNET subject (dn) takes.
CREATE TABLE [dbo].[LexnetSujetosTipos] (
    [dn] nvarchar(255) NOT NULL,
    [codigo] nvarchar(255) NOT NULL,
    [activo] smallint NULL,
    CONSTRAINT [PK_LexnetSujetosTipos] PRIMARY KEY CLUSTERED ([dn] ASC, [codigo] ASC)
)
GO
