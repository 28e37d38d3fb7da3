-- advAboUsu: the record locks held while a client (stabla clientes) or case (expedien, sclave inumexp_iyear) is open for editing; timestamp and drenova default to the time of the insert, as the lock's age is read from them.
CREATE TABLE [dbo].[bloqueos] (
    [idsesion] nvarchar(255) NULL,
    [sequipo] nvarchar(255) NULL,
    [stabla] nvarchar(255) NULL,
    [sclave] nvarchar(255) NULL,
    [soperador] nvarchar(255) NULL,
    [timestamp] datetime NULL DEFAULT (getdate()),
    [drenova] datetime NULL DEFAULT (getdate())
)
GO
