-- advAboUsu: the recovery lines (recobros) of each case, keyed by case, date and line.
CREATE TABLE [dbo].[recobros] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [fecha] datetime NOT NULL,
    [linea] int NOT NULL,
    [concepto] nvarchar(255) NULL,
    [entrada] decimal(18, 4) NULL,
    [salida] decimal(18, 4) NULL,
    [backcolor] int NULL,
    CONSTRAINT [PK_recobros] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC, [fecha] ASC, [linea] ASC)
)
GO
