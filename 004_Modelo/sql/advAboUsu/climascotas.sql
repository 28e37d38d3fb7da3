-- advAboUsu: the pets (icodmascotas) linked to each client, keyed by client and line.
CREATE TABLE [dbo].[climascotas] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [icodmascotas] int NULL,
    CONSTRAINT [PK_climascotas] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
