-- advAboUsu: the client bank accounts (clibancos: icodcli_clibancos, linea_clibancos) linked to a client's due date (id_clivencimiento = clivencimientos.id); id is the identity.
CREATE TABLE [dbo].[CliVencimientosBancos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_clivencimiento] int NULL,
    [icodcli_clibancos] int NULL,
    [linea_clibancos] int NULL,
    CONSTRAINT [PK_CliVencimientosBancos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
