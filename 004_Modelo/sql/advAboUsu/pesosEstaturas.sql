-- advAboUsu: the weight, height and head-circumference records of each patient (icodcli) by date and age in months; IMC (body-mass index) is read, never written; id is the identity.
CREATE TABLE [dbo].[pesosEstaturas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [fecha] datetime NULL,
    [meses] int NULL,
    [peso] decimal(18, 4) NULL,
    [estatura] decimal(18, 4) NULL,
    [perimetro] decimal(18, 4) NULL,
    [IMC] decimal(18, 4) NULL,
    [icodsubusu] int NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_pesosEstaturas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
