-- advAboUsu: the case types (tipo de expediente).
CREATE TABLE [dbo].[tipoexp] (
    [codigo] int IDENTITY(1,1) NOT NULL,
    [tipoexp] nvarchar(255) NULL,
    [orden] int NULL,
    [pestanadinamica] smallint NULL,
    CONSTRAINT [PK_tipoexp] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
