-- advAboUsu: the clients of each case besides its main one (expedien.codcliente).
CREATE TABLE [dbo].[exclipro] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    CONSTRAINT [PK_exclipro] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
