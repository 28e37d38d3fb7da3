-- advAboUsu: dated notes kept per lawyer (codabo); a note has no key of its own, the DAO finds it by codabo, fecha and comentario.
CREATE TABLE [dbo].[abonotas] (
    [codabo] int NOT NULL,
    [fecha] datetime NULL,
    [comentario] nvarchar(max) NULL
)
GO
