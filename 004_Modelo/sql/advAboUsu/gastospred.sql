-- advAboUsu: the predefined expenses (gastos predefinidos) offered when entering an expense line, with their accounts; id is the identity.
CREATE TABLE [dbo].[gastospred] (
    [id] int IDENTITY(1,1) NOT NULL,
    [indice] int NULL,
    [orden] int NULL,
    [descripcion] nvarchar(255) NULL,
    [importe] decimal(18, 4) NULL,
    [notas] nvarchar(max) NULL,
    [ctagasto] nvarchar(255) NULL,
    [ctaiva] nvarchar(255) NULL,
    [ctairpf] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [referencia] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [iprorrata] smallint NULL,
    CONSTRAINT [PK_gastospred] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
