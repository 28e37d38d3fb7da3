-- advAboUsu: the clients (icodcli) each automatic report (idinforme = informesauto.id) is sent to.
CREATE TABLE [dbo].[informesautocli] (
    [idinforme] int NOT NULL,
    [icodcli] int NOT NULL,
    CONSTRAINT [PK_informesautocli] PRIMARY KEY CLUSTERED ([idinforme] ASC, [icodcli] ASC)
)
GO
