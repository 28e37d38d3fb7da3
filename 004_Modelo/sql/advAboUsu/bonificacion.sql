-- advAboUsu: the monthly amounts (mes, importe) of subsidised training per course participant (inumexp, iyear, linea, icodcli).
CREATE TABLE [dbo].[bonificacion] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [icodcli] int NOT NULL,
    [mes] nvarchar(255) NULL,
    [importe] float NULL
)
GO
