-- advAboCom: each operator's (codope) mass-mailing options.
CREATE TABLE [dbo].[confemailer] (
    [codope] int NOT NULL,
    [enviartodasdirecciones] bit NULL,
    [evitarenvioduplicados] bit NULL,
    [confirmacionlectura] bit NULL,
    [unicocorreoporcliente] bit NULL,
    [crearactuacionenvio] bit NULL,
    CONSTRAINT [PK_confemailer] PRIMARY KEY CLUSTERED ([codope] ASC)
)
GO
