-- advAboUsu: the Google documents (googleid) filed under a record (origen: 1 case, 5 client; dcto, ano) and a history action (dfechaact, linea); id is the identity.
CREATE TABLE [dbo].[googledocs] (
    [id] int IDENTITY(1,1) NOT NULL,
    [fecha] datetime NULL,
    [titulo] nvarchar(255) NULL,
    [googleid] nvarchar(255) NULL,
    [tipoDocumento] smallint NOT NULL DEFAULT ((0)),
    [origen] int NULL,
    [dcto] int NULL,
    [ano] int NULL,
    [dfechaact] datetime NULL,
    [linea] int NULL,
    CONSTRAINT [PK_googledocs] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
