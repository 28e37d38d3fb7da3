-- advAboUsu: the bank accounts of each client, keyed by client and line; principal = 1 marks the main one.
CREATE TABLE [dbo].[clibancos] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [CuentaBanco] nvarchar(255) NULL,
    [BicSwift] nvarchar(255) NULL,
    [IBAN] nvarchar(255) NULL,
    [principal] int NULL,
    [nombretitular] nvarchar(255) NULL,
    [niftitular] nvarchar(255) NULL,
    [banco] nvarchar(255) NULL,
    [telefono1] nvarchar(255) NULL,
    CONSTRAINT [PK_clibancos] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
