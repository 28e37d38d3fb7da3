-- advAboUsu: the due dates of each predefined obligation (codobligacion = obligaciones.codigo); fecha is a day and month as text (dd/MM), yearsig puts it in the next year; id is numbered by the code (MAX + 1).
CREATE TABLE [dbo].[obligacionesdetalles] (
    [id] int NOT NULL,
    [codobligacion] int NULL,
    [fecha] nvarchar(255) NULL,
    [obligacion] nvarchar(255) NULL,
    [codsubusu] int NULL,
    [yearsig] smallint NULL,
    CONSTRAINT [PK_obligacionesdetalles] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
