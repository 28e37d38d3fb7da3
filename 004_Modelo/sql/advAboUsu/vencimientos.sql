-- advAboUsu: the expiry types (tipos de vencimiento) of each schedule (indice): group and predefined branch (idramopredef); id is the identity.
CREATE TABLE [dbo].[vencimientos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [indice] int NOT NULL,
    [grupo] nvarchar(255) NULL,
    [idramopredef] int NULL,
    CONSTRAINT [PK_vencimientos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
