-- advAboUsu: the documents kept on the online drive for a case, client or other origin (origen, dcto, ano, history entry dfechaact/linea), with the drive's id; id is the identity.
CREATE TABLE [dbo].[skydrivedocs] (
    [id] int IDENTITY(1,1) NOT NULL,
    [fecha] datetime NULL,
    [titulo] nvarchar(255) NULL,
    [skydriveid] nvarchar(255) NULL,
    [tipoDocumento] smallint NOT NULL,
    [origen] int NOT NULL,
    [dcto] int NULL,
    [ano] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    CONSTRAINT [PK_skydrivedocs] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
