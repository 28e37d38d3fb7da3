-- advAboUsu: the per-kind counters of a client table (nombreTabla): each kind's name (descrip) and its last code (contador); id is the identity.
CREATE TABLE [dbo].[ContadorTiposCliente] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombreTabla] nvarchar(255) NULL,
    [descrip] nvarchar(255) NULL,
    [contador] nvarchar(255) NULL,
    CONSTRAINT [PK_ContadorTiposCliente] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
