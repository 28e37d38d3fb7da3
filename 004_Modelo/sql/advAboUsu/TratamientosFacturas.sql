-- advAboUsu: which client account entry (cuencli: cuenta_icodcli, cuenta_dfecha, cuenta_linea) bills each tooth chart treatment (idsegodont); id is the identity.
CREATE TABLE [dbo].[TratamientosFacturas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idsegodont] int NOT NULL,
    [cuenta_icodcli] int NOT NULL,
    [cuenta_linea] int NOT NULL,
    [cuenta_dfecha] datetime NOT NULL,
    CONSTRAINT [PK_TratamientosFacturas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
