-- advAboUsu: the invoice series (serie) and first typology (tipologia1) that go with each opportunity type (tipo).
CREATE TABLE [dbo].[reltiposerieopor] (
    [tipo] nvarchar(255) NULL,
    [serie] nvarchar(255) NULL,
    [tipologia1] nvarchar(255) NULL
)
GO
