-- advAboUsu: the VAT classes an account can have (cuentas.claseiva = idclaseiva), with their short label; read only.
CREATE TABLE [dbo].[claseiva] (
    [idclaseiva] int NOT NULL,
    [descripcioncorta] nvarchar(255) NULL,
    CONSTRAINT [PK_claseiva] PRIMARY KEY CLUSTERED ([idclaseiva] ASC)
)
GO
