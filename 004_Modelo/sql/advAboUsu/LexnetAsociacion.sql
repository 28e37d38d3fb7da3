-- advAboUsu: the links of LexNET messages (idLexnet) to case actions (dcto = inumexp, ano = iyear, fechaseg, lineaseg); id is the identity.
CREATE TABLE [dbo].[LexnetAsociacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idLexnet] bigint NOT NULL,
    [usuario] int NULL,
    [origen] int NULL,
    [dcto] int NOT NULL,
    [ano] int NOT NULL,
    [fechaseg] datetime NOT NULL,
    [lineaseg] int NOT NULL,
    CONSTRAINT [PK_LexnetAsociacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
