-- advAboCom: the users of the client (web) mode of each company (icodempresa): name, password, permission flags (E*, V*), web access (X1) and session ticket; Codusu is the identity.
CREATE TABLE [dbo].[usuarios] (
    [Codusu] int IDENTITY(1,1) NOT NULL,
    [Nombre] nvarchar(255) NULL,
    [Clave] nvarchar(255) NULL,
    [icodempresa] int NULL,
    [E0] int NULL,
    [E1] int NULL,
    [E2] int NULL,
    [E3] int NULL,
    [E4] int NULL,
    [E5] int NULL,
    [E6] int NULL,
    [E7] int NULL,
    [V1] int NULL,
    [V2] int NULL,
    [V3] int NULL,
    [V4] int NULL,
    [V5] int NULL,
    [V7] int NULL,
    [V8] int NULL,
    [V9] int NULL,
    [X1] int NULL,
    [ticket] nvarchar(255) NULL,
    CONSTRAINT [PK_usuarios] PRIMARY KEY CLUSTERED ([Codusu] ASC)
)
GO
