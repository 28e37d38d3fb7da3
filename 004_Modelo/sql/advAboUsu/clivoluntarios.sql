-- advAboUsu: the volunteers (icodvoluntarios) linked to each client, keyed by client and line.
CREATE TABLE [dbo].[clivoluntarios] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [icodvoluntarios] int NULL,
    CONSTRAINT [PK_clivoluntarios] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
