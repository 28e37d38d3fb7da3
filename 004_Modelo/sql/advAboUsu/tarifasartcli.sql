-- advAboUsu: the special prices of an item (idart) for a client (icodcli) from a date, with and without VAT and the VAT/IRPF accounts; id is the identity.
CREATE TABLE [dbo].[tarifasartcli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idart] int NOT NULL,
    [icodcli] int NOT NULL,
    [fecha] datetime NOT NULL,
    [precioSI] float NOT NULL,
    [precioVE] float NOT NULL,
    [ctaiva] nvarchar(255) NULL,
    [ctairpf] nvarchar(255) NULL,
    CONSTRAINT [PK_tarifasartcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
