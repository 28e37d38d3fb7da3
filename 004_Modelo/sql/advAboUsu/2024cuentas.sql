-- advAboUsu: the ledger accounts of the 2024 fiscal year; an account may carry a VAT type (tipoiva).
CREATE TABLE [dbo].[2024cuentas] (
    [numcta] nvarchar(20) NOT NULL,
    [idiva] int NULL,
    [recargo] bit NULL,
    [igic] bit NULL,
    [idirpf] int NULL,
    [tipoirpf] smallint NULL,
    [claseiva] int NULL,
    CONSTRAINT [PK_2024cuentas] PRIMARY KEY CLUSTERED ([numcta] ASC)
)
GO
