-- advAboUsu: the collaborators (CodColab = colabora.codcolab) linked to each client (ICodCli), numbered by Linea per client.
CREATE TABLE [dbo].[CLICOLAB] (
    [ICodCli] int NOT NULL,
    [Linea] int NOT NULL,
    [CodColab] int NULL,
    CONSTRAINT [PK_CLICOLAB] PRIMARY KEY CLUSTERED ([ICodCli] ASC, [Linea] ASC)
)
GO
